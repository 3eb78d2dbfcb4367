/*
 * Slides a UI element between its layout position and an offset hidden position, like the other
 * menu panels but with no fading or click switching. Show and Hide pick the direction and open a
 * 3-second window, after which LockBool stops the motion.
 */
using UnityEngine;

public class MoveUI : MonoBehaviour {

    public RectTransform moveUIRect;
    public bool show;
    public bool hide;
    public float differenceX;
    public float differenceY;

    Vector2 showPos;
    Vector2 hidePos;

	void Start () {

        showPos = moveUIRect.anchoredPosition;
        hidePos = new Vector2 (showPos.x - differenceX, showPos.y - differenceY);
	}

    public void Show () {
        
        show = true;
        hide = false;
        // Restarting the timer gives rapid Show and Hide calls each the full window, instead of
        // being cut short by an earlier one.
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    public void Hide () {

        show = false;
        hide = true;
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    void LockBool () {

        show = false;
        hide = false;
    }

	void Update () {
		
        if (show) {

            moveUIRect.anchoredPosition = Vector2.Lerp (moveUIRect.anchoredPosition, showPos, Time.deltaTime * 5f);

        } else if (hide) {

            // Once the timer clears both flags this Lerp stops, and the element stays wherever it
            // has reached.
            moveUIRect.anchoredPosition = Vector2.Lerp (moveUIRect.anchoredPosition, hidePos, Time.deltaTime * 5f);
        }
	}
}
