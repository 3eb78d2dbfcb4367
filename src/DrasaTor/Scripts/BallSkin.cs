/*
 * Applies the skin sprite whose index is stored under PlayerPrefs "ballSkin" (0 when unset) to the
 * ball.
 */
using UnityEngine;

public class BallSkin : MonoBehaviour {

    public SpriteRenderer ballSkinSpRen;
    public SkinsList SkinsList;

	// Use this for initialization
	void Start () {
        ballSkinSpRen.sprite = SkinsList.skinSprite[PlayerPrefs.GetInt("ballSkin")];
	}
}
