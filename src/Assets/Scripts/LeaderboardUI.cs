/*
 * Slides and fades the leaderboard button in or out as the menu is shown or hidden. Show and Hide
 * set a direction flag, switch whether the button takes clicks, and restart a 3-second timer. When
 * the timer fires, LockBool clears both flags and Update stops animating. Each frame closes part
 * of the gap to the target, tinted with the camera's current color.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardUI : MonoBehaviour {

    public MainCamera MainCamera;
    public RectTransform leaderboardUIRect;
    public Image leaderboardUIImage;
    public Image iconImage;
    public bool show;
    public bool hide;
    public float differenceX;
    public float differenceY;

    Vector2 showPos;
    Vector2 hidePos;

	void Start () {

        showPos = leaderboardUIRect.anchoredPosition;
        // The hidden spot is the layout position shifted back by differenceX and differenceY; for
        // example (100, 50) minus (200, 0) gives (-100, 50).
        hidePos = new Vector2 (showPos.x - differenceX, showPos.y - differenceY);
	}

    public void Show () {
        
        show = true;
        hide = false;
        leaderboardUIImage.raycastTarget = true;
        // Cancelling first gives each Show or Hide a full 3 seconds, even right after the opposite
        // call.
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    public void Hide () {

        show = false;
        hide = true;
        leaderboardUIImage.raycastTarget = false;
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    void LockBool () {

        show = false;
        hide = false;
    }

	void Update () {
		
        if (show) {

            // Lerp with deltaTime * 5 moves a fraction of the remaining distance. At 60 frames per
            // second that is about 8% per frame, so the motion eases out.
            leaderboardUIRect.anchoredPosition = Vector2.Lerp (leaderboardUIRect.anchoredPosition, showPos, Time.deltaTime * 5f);
            leaderboardUIImage.color = Color32.Lerp (leaderboardUIImage.color, new Color32 (MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 255), Time.deltaTime * 6f);
            iconImage.color = Color.Lerp (iconImage.color, new Color (255f, 255f, 255f, 255f), Time.deltaTime * 6f);

        } else if (hide) {

            leaderboardUIRect.anchoredPosition = Vector2.Lerp (leaderboardUIRect.anchoredPosition, hidePos, Time.deltaTime * 5f);
            leaderboardUIImage.color = Color32.Lerp (leaderboardUIImage.color, new Color32 (MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 0), Time.deltaTime * 6f);
            iconImage.color = Color32.Lerp (iconImage.color, new Color32 (0, 0, 0, 0), Time.deltaTime * 6f);
        }
        
	}
}
