/*
 * Handles the menu's shop button. A tap plays the shared button sound, triggers a flash and then
 * loads another scene. Show and Hide slide and fade the button like the other menu panels and set
 * whether it accepts clicks. They also start a 3-second timer whose LockBool stops the animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopUI : MonoBehaviour {

    public Flash Flash;
    public MainCamera MainCamera;
    public RectTransform shopUIRect;
    public Image shopUIImage;
    public Image iconImage;
    public bool show;
    public bool hide;
    public float differenceX;
    public float differenceY;

    Vector2 showPos;
    Vector2 hidePos;

	void Start () {

        showPos = shopUIRect.anchoredPosition;
        hidePos = new Vector2 (showPos.x - differenceX, showPos.y - differenceY);
	}

    public void ShopUITap () {

        // sound button
        GameObject.Find ("buttonAS").GetComponent <AudioSource> ().Play ();

        // scene shop
        Invoke ("RunSceneShop", 0.2f);

        // flash make up only
        Flash.FlashMakeUpOnly ();
    }

    void RunSceneShop () {
        // Loads by build index, so reordering scenes in the build settings changes which scene
        // opens.
        SceneManager.LoadScene (1);
    }

    public void Show () {
        
        show = true;
        hide = false;
        shopUIImage.raycastTarget = true;
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    public void Hide () {

        show = false;
        hide = true;
        // Turning off raycastTarget while hidden keeps taps from reaching the button as it fades
        // out.
        shopUIImage.raycastTarget = false;
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    void LockBool () {

        show = false;
        hide = false;
    }

	void Update () {
		
        if (show) {

            shopUIRect.anchoredPosition = Vector2.Lerp (shopUIRect.anchoredPosition, showPos, Time.deltaTime * 5f);
            shopUIImage.color = Color32.Lerp (shopUIImage.color, new Color32 (MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 255), Time.deltaTime * 6f);
            iconImage.color = Color.Lerp (iconImage.color, new Color (255f, 255f, 255f, 255f), Time.deltaTime * 6f);

        } else if (hide) {

            shopUIRect.anchoredPosition = Vector2.Lerp (shopUIRect.anchoredPosition, hidePos, Time.deltaTime * 5f);
            shopUIImage.color = Color32.Lerp (shopUIImage.color, new Color32 (MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 0), Time.deltaTime * 6f);
            iconImage.color = Color32.Lerp (iconImage.color, new Color32 (0, 0, 0, 0), Time.deltaTime * 6f);
        }
	}
}
