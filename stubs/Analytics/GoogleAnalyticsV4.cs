// Stand-in for the Google Analytics Plugin for Unity (GoogleAnalyticsV4 component): events and screens are
// logged.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("[Google Analytics] event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }

    public void LogScreen(string title)
    {
        Debug.Log("[Google Analytics] screen " + title);
    }
}
