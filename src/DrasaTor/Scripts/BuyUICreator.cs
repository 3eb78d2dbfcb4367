/*
 * Lays out the shop tiles in a grid of three columns. instantiatePlaceRect acts as a moving cursor
 * that starts at the template tile's position, which counts as slot 0.
 */
using UnityEngine;

public class BuyUICreator : MonoBehaviour
{

    public Transform contentTran;
    public GameObject buyUIZero;
    public RectTransform instantiatePlaceRect;
    public RectTransform buyUIZeroRect;
    public int i;
    public int howManyButtons;

    void Start()
    {
        instantiatePlaceRect.anchoredPosition3D = buyUIZeroRect.anchoredPosition3D;
        for (i = 1; i < howManyButtons ; i++)  // uwaga, i = 1, page 0 - starts from scene table
        {
            // Indexes 1 and 2 each step right by 40. Each multiple of 3 returns to the template's
            // x and drops 40, so index 3 starts the second row.
            if (i % 3 == 0)
            {
                instantiatePlaceRect.anchoredPosition3D = new Vector3(buyUIZeroRect.anchoredPosition3D.x, instantiatePlaceRect.anchoredPosition3D.y - 40, 0);
            }
            else
            {
                instantiatePlaceRect.anchoredPosition3D = new Vector3(instantiatePlaceRect.anchoredPosition3D.x + 40, instantiatePlaceRect.anchoredPosition3D.y, 0);
            }
            GameObject clone = Instantiate(buyUIZero, instantiatePlaceRect.anchoredPosition3D, Quaternion.identity);
            clone.transform.SetParent(contentTran);
            clone.transform.localScale = buyUIZero.transform.localScale;
            clone.GetComponent<RectTransform>().anchoredPosition3D = instantiatePlaceRect.anchoredPosition3D;
        }
    }
}
