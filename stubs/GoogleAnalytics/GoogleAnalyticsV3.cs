// Stand-in for the Google Analytics plugin, not the plugin itself: there is no analytics service
// here, so a logged screen is printed.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title) { Debug.Log("Google Analytics (stand-in): screen " + title); }
}
