/*
 * Holds a sprite array set in the Unity inspector.
 */
using UnityEngine;

public class SkinsList : MonoBehaviour {

	public Sprite [] skinSprite;
}
