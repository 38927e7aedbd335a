// Stand-in for the Google Analytics plug-in: nothing is sent anywhere. It logs each view and keeps
// it in views, so a run can see what was reported.
using System.Collections.Generic;
using UnityEngine;

public enum GameAnalytics_Views
{
    GAMEPLAY_LEVEL
}

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public List<GameAnalytics_Views> views = new List<GameAnalytics_Views>();

    public void SendlogForView(GameAnalytics_Views view)
    {
        views.Add(view);
        Debug.Log("GoogleAnalytics view " + view);
    }
}
