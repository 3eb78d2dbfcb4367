/*
 * Slides the best-score text down out of view and back, fading it as it moves. Unlike the button
 * panels it has no timer; each direction stops itself once the text's alpha reaches its end value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBestUI : MonoBehaviour {

    public RectTransform rectTran;
    public bool show;
    public bool hide;
    public Text text;
    public Vector2 showPos;
    public Vector2 hidePos;
    public float difference;

	void Start () {

        // Start overwrites both public positions from the layout. Hiding only drops the text by
        // difference along y.
        hidePos = new Vector2 (rectTran.anchoredPosition.x, rectTran.anchoredPosition.y - difference);
        showPos = rectTran.anchoredPosition;
	}
 
    public void Show () {

        text.enabled = true;
        show = true;
        hide = false;
	}

    public void Hide () {

        show = false;
        hide = true;
    }

	void Update () {
		
        if (show) {

            rectTran.anchoredPosition = Vector2.Lerp (rectTran.anchoredPosition, showPos, Time.deltaTime * 5f);
            text.color = Color.Lerp (text.color, new Color (1f, 1f, 1f, 1f), Time.deltaTime * 5f);
            if (text.color.a >= 1f) {
                show = false;
            }

        } else if (hide) {

            rectTran.anchoredPosition = Vector2.Lerp (rectTran.anchoredPosition, hidePos, Time.deltaTime * 5f);
            text.color = Color.Lerp (text.color, new Color (1f, 1f, 1f, 0f), Time.deltaTime * 5f);
            // The 0.05 cutoff ends the fade, since Lerp only approaches 0. The text is then
            // disabled until Show enables it again.
            if (text.color.a <= 0.05f) {
                hide = false;
                text.enabled = false;
            }

        }
	}
}
