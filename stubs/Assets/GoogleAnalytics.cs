// Stand-in for the analytics service: the last awoken one is GoogleAnalytics.instance, and
// LogScreen keeps the screen names it was given (nothing is sent anywhere).
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;
    /// <summary>Every screen name logged, in order.</summary>
    public List<string> Screens = new List<string>();

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Screens.Add(title);
    }
}
