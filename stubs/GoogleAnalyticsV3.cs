// Stand-in for the Google Analytics for Unity plugin: no network; each hit is logged.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession() => Debug.Log("analytics: session started");

    public void LogScreen(string title) => Debug.Log("analytics: screen " + title);

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) => Debug.Log("analytics: event " + eventCategory + " " + eventAction + " " + eventLabel + " " + value);
}
