/*
 * Plays a one-shot UI burst. BoomEffMake resets the image to opaque white at zero size at the
 * given position. Update then grows it toward 15×15 while alpha drops by one per second, and
 * disables it once it is fully transparent, about one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoomUIEffect : MonoBehaviour {

    public RectTransform boomUIEffRect;
    public Image boomUIEffImage;
    
    bool goEff = false;

    public void BoomEffMake(Vector3 pos)
    {
        boomUIEffImage.enabled = true;
        boomUIEffImage.color = new Vector4(1, 1, 1, 1);
        boomUIEffRect.sizeDelta = new Vector2(0, 0);
        boomUIEffRect.position = pos;
        goEff = true;
    }
	
	// Update is called once per frame
	void Update () {
        if ( goEff )
        {
            // The lerp factor rises with the current width, so the growth speeds up as the burst
            // expands.
            boomUIEffRect.sizeDelta = Vector2.Lerp(boomUIEffRect.sizeDelta, new Vector2(15, 15), Time.deltaTime * (1 + boomUIEffRect.sizeDelta.x) );
            boomUIEffImage.color -= new Color(0, 0, 0, 1 ) * Time.deltaTime;
            if (boomUIEffImage.color.a <= 0) { goEff = false; boomUIEffImage.enabled = false; }
        }
	}
}
