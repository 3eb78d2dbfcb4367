/// <summary>
/// Adds nothing to ScoreBestUI; the table's stars label is built from it.
/// </summary>
public class StarsUI : ScoreBestUI {
}
