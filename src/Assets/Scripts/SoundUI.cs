/*
 * Stores the sound setting in PlayerPrefs and applies it to the whole game through
 * AudioListener.volume, swapping the button icon to match. Awake applies the saved value, and a
 * tap flips it and saves it. The button also slides and fades with the menu like the other panels,
 * with a 3-second timer stopping the motion.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundUI : MonoBehaviour {

    public Sprite soundOnSpite;
    public Sprite soundOffSprite;
    public MainCamera MainCamera;
    public RectTransform soundUIRect;
    public Image soundUIImage;
    public Image iconImage;
    public bool show;
    public bool hide;
    public float differenceX;
    public float differenceY;

    Vector2 showPos;
    Vector2 hidePos;

	void Awake () {
		
        // A missing key reads as 0, so sound starts on by default. A stored 1 means off, and any
        // other stored value leaves the volume and icon unchanged.
        if (PlayerPrefs.GetInt ("soundOnOff") == 0) {

            SoundOn ();

        } else if (PlayerPrefs.GetInt ("soundOnOff") == 1) {

            SoundOff ();          
        }
	}

    void Start () {

        showPos = soundUIRect.anchoredPosition;
        hidePos = new Vector2 (showPos.x - differenceX, showPos.y - differenceY);
    }

    public void SoundUIButtonTap () {

        // Reads the saved value rather than a field, so the switch always follows what is stored.
        if (PlayerPrefs.GetInt ("soundOnOff") == 1) {

            SoundOn ();
            PlayerPrefs.SetInt ("soundOnOff", 0);

        } else if (PlayerPrefs.GetInt ("soundOnOff") == 0) {

            SoundOff ();
            PlayerPrefs.SetInt ("soundOnOff", 1);
        }

        // sound button
        GameObject.Find ("buttonAS").GetComponent <AudioSource> ().Play ();
    }

    void SoundOn () {

        iconImage.sprite = soundOnSpite;
        // AudioListener.volume applies to the whole game, so this mutes or unmutes every audio
        // source, including General's sounds.
        AudioListener.volume = 1;
    }

    void SoundOff () {

        iconImage.sprite = soundOffSprite;
        AudioListener.volume = 0;
    }

    public void Show () {
        
        show = true;
        hide = false;
        soundUIImage.raycastTarget = true;
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    public void Hide () {

        show = false;
        hide = true;
        // Clicks are disabled while hidden, so the fading button cannot be tapped.
        soundUIImage.raycastTarget = false;
        CancelInvoke ("LockBool");
        Invoke ("LockBool", 3f);
    }

    void LockBool () {

        show = false;
        hide = false;
    }

	void Update () {
		
        if (show) {

            soundUIRect.anchoredPosition = Vector2.Lerp (soundUIRect.anchoredPosition, showPos, Time.deltaTime * 5f);
            soundUIImage.color = Color32.Lerp (soundUIImage.color, new Color32 (MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 255), Time.deltaTime * 6f);
            iconImage.color = Color.Lerp (iconImage.color, new Color (255f, 255f, 255f, 255f), Time.deltaTime * 6f);

        } else if (hide) {

            soundUIRect.anchoredPosition = Vector2.Lerp (soundUIRect.anchoredPosition, hidePos, Time.deltaTime * 5f);
            soundUIImage.color = Color32.Lerp (soundUIImage.color, new Color32 (MainCamera.newColor.r, MainCamera.newColor.g, MainCamera.newColor.b, 0), Time.deltaTime * 6f);
            iconImage.color = Color32.Lerp (iconImage.color, new Color32 (0, 0, 0, 0), Time.deltaTime * 6f);
        }
	}
}
