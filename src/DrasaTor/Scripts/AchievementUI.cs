/*
 * Slides an achievement panel between its scene position and an offset hidden position, and fades
 * its background and icon in or out each frame. Show and Hide choose which way the easing in
 * Update runs. After three seconds LockBool clears both flags, so the panel stops moving wherever
 * it happens to be.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementUI : MonoBehaviour {

    public MainCamera MainCamera;

    public RectTransform achievementUIRect;
    public Image achievementUIImage;
    public Image iconImage;

    public bool show = false, hide = false;
    public float differenceX = 0, differenceY = 0;
    /// <summary>
    /// showPos is read from the scene layout at Start, and hidePos is that position minus the
    /// inspector offsets. For example, showPos (0, 100) with differenceY 200 gives hidePos (0,
    /// -100).
    /// </summary>
    Vector2 showPos, hidePos;

	// Use this for initialization
	void Start () {
        showPos = achievementUIRect.anchoredPosition;
        hidePos = new Vector2( showPos.x - differenceX, showPos.y - differenceY);
	}
	
	// Update is called once per frame
	void Update () {
	    if ( show )
        {
            achievementUIRect.anchoredPosition = Vector2.Lerp(achievementUIRect.anchoredPosition , showPos, Time.deltaTime * 5);
            // The background takes the RGB of MainCamera.newColor with full alpha, so it follows
            // the camera's current color while the panel is shown.
            achievementUIImage.color = Color32.Lerp(achievementUIImage.color, new Color32(MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 255), Time.deltaTime * 6);
            iconImage.color = Color.Lerp(iconImage.color, new Color(255,255,255,255), Time.deltaTime * 6);
        }

        else if ( hide )
        {
            achievementUIRect.anchoredPosition = Vector2.Lerp(achievementUIRect.anchoredPosition, hidePos, Time.deltaTime * 5);
            achievementUIImage.color = Color32.Lerp(achievementUIImage.color, new Color32(MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 0), Time.deltaTime * 6);
            iconImage.color = Color32.Lerp(iconImage.color, new Color32(0,0,0,0), Time.deltaTime * 6);
        }
	}

    public void Show()
    {
        show = true;
        hide = false;
        achievementUIImage.raycastTarget = true;
        // Cancelling first restarts the three-second window when Show is called again before the
        // earlier timer fires.
        CancelInvoke("LockBool");
        Invoke("LockBool", 3F);
    }

    public void Hide()
    {
        show = false;
        hide = true;
        achievementUIImage.raycastTarget = false;
        CancelInvoke("LockBool");
        Invoke("LockBool", 3F);
    }

    void LockBool()
    {
        show = false;
        hide = false;
    }
}
