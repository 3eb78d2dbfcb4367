/*
 * Drives a white sprite flash. FlashMake raises alpha at ten per second until 0.9, then lowers it
 * at five per second until zero and disables the sprite. FlashMakeUpOnly only raises alpha and,
 * while set, takes priority over the normal flash.
 */
using UnityEngine;

public class Flash : MonoBehaviour {

    public SpriteRenderer flashSpRen;

    public bool flashUp = false, flashDown = false, flashUpOnly = false;

    Color whiteColor;

	// Use this for initialization
	void Awake () {
        whiteColor = new Color(1, 1, 1, 1);
        flashSpRen.color = whiteColor;
	}

    public void FlashMake()
    {
        flashUp = true;
        flashSpRen.enabled = true;
    }

    public void FlashMakeUpOnly()
    {
        flashUpOnly = true;
        flashSpRen.enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
        if ( flashUpOnly )
        {
            // Adding a Color adds all four channels, so alpha rises by 10 × deltaTime each frame.
            flashSpRen.color += new Color(whiteColor.r, whiteColor.g, whiteColor.b, 10) * Time.deltaTime;
        }

        else if ( flashUp )
        {
            flashSpRen.color += new Color(whiteColor.r, whiteColor.g, whiteColor.b, 10) * Time.deltaTime;
            if ( flashSpRen.color.a >= 0.9F )
            {
                flashUp = false;
                flashDown = true;
                // Sets alpha to exactly 0.9 before fading down, removing any overshoot from the
                // last frame.
                flashSpRen.color = new Color(whiteColor.r, whiteColor.g, whiteColor.b, 0.9F);
            }
        }

        else if ( flashDown  )
        {
            flashSpRen.color -= new Color(whiteColor.r, whiteColor.r, whiteColor.r, 5) * Time.deltaTime;
            if ( flashSpRen.color.a <= 0 )
            {
                flashDown = false;
                flashSpRen.color = new Color(whiteColor.r, whiteColor.g, whiteColor.b, 0);
                // Disabling the renderer hides the sprite until the next FlashMake or
                // FlashMakeUpOnly enables it again.
                flashSpRen.enabled = false;
            }
        }
	}
}
