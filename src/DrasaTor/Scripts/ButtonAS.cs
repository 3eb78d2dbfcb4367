/*
 * Keeps one ButtonAS object alive across scene loads; any later copy destroys its own GameObject
 * in Awake.
 */
using UnityEngine;

public class ButtonAS : MonoBehaviour
{
    public static ButtonAS instance = null;
    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            Debug.Log("One ButtonAS Destroyed");
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
