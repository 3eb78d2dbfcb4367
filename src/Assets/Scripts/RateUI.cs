/*
 * Drives the rate button. A tap opens a fixed web address, and a new best score spins the button
 * through its Rigidbody2D. Show and Hide fade its image to the camera color, with the same
 * 3-second timer as the other panels, but never move its position.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUI : MonoBehaviour {

    public MainCamera MainCamera;
    public Image rateUIImage;
    public bool show;
    public bool hide;

    public void RateUITap () {

        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.boomtap");
    }

    public void RateUIRotate (int torque) {

        // The torque grows with the best score and is negative, which turns clockwise in Unity 2D;
        // a best of 40 gives -4000.
        GetComponent<Rigidbody2D> ().AddTorque (-1f * (100f * torque));
    }

    public void Show () {

        show = true;
        hide = false;
        rateUIImage.raycastTarget = true;
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    public void Hide () {

        show = false;
        hide = true;
        rateUIImage.raycastTarget = false;
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    void LockBool () {

        show = false;
        hide = false;
    }

    void Update () {
		
        if (show) {

            rateUIImage.color = Color32.Lerp (rateUIImage.color, new Color32 (MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 255), Time.deltaTime * 6f);

        } else if (hide) {

            rateUIImage.color = Color32.Lerp (rateUIImage.color, new Color32 (MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 0), Time.deltaTime * 6f);
        }
	}
}
