/*
 * Picks random dark background colors and fades the camera toward each one for a second. Other UI
 * scripts read newColor to match it.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {

    public Camera camera;
    bool colorChange;
    public Color32 newColor;

	void Start () {

        ColorChange ();
    }
	
    public void ColorChange () {

        // Blue is 0 to 49, and red and green are drawn below it, so the result is dark and never
        // redder or greener than blue.
        newColor.b = (byte)Random.Range (0, 50);
        newColor.r = (byte)Random.Range (0, newColor.b);
        newColor.g = (byte)Random.Range (0, newColor.b);
        newColor.a = 255;

        colorChange = true;

        CancelInvoke ("ColorChangeStop");
        Invoke ("ColorChangeStop", 1f);
    }

    void ColorChangeStop () {

        colorChange = false;
    }

	void Update () {
		
        if (colorChange == true) {

            camera.backgroundColor = Color32.Lerp (camera.backgroundColor, newColor, Time.deltaTime * 5f);      
        }
	}
}
