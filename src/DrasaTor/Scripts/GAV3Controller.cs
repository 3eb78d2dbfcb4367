/*
 * Keeps a single analytics object alive across scenes and destroys later copies. Start opens a
 * Google Analytics session and logs one screen view and one run event.
 */
using UnityEngine;

public class GAV3Controller : MonoBehaviour {

    public static GAV3Controller instance = null;
    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            Debug.Log("One GAv3 Destroyed");
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public GoogleAnalyticsV3 GoogleAnalyticsV3;

    void Start()
    {
        GoogleAnalyticsV3.StartSession();
        GoogleAnalyticsV3.LogScreen("boomtap");
        GoogleAnalyticsV3.LogEvent("game", "run", "needtime", 0);
    }
}
