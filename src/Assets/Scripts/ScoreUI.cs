/*
 * Fades the score text toward MainCamera.newColor for one second after each ColorChange call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreUI : MonoBehaviour {

    public MainCamera MainCamera;
    public Text scoreUIText;
    bool colorChange;

	void Start () {

        ColorChange ();
    }

    /// <summary>
    /// General calls MainCamera.ColorChange first, so newColor is already the new target when this
    /// fade starts.
    /// </summary>
    public void ColorChange () {

        colorChange = true;

        CancelInvoke ("ColorChangeStop");
        Invoke ("ColorChangeStop", 1f);
    }

    void ColorChangeStop () {

        colorChange = false;
    }

    void Update () {
		
        if (colorChange == true) {

            scoreUIText.color = Color32.Lerp (scoreUIText.color, MainCamera.newColor, Time.deltaTime * 5f);      
        }
	}
}
