// Stand-in for the MoPub ads plug-in: no ad network here, so it shows nothing. It logs each
// request and keeps it in requests, so a run can see when ads are asked for.
using System.Collections.Generic;
using UnityEngine;

public static class MoPubAds
{
    public static string _interstitialOnGpEndId = "interstitial_on_gameplay_end";

    public static List<string> requests = new List<string>();

    public static void showBanner()
    {
        Request("showBanner");
    }

    public static void hideBanner()
    {
        Request("hideBanner");
    }

    public static void loadAd(string adUnitId)
    {
        Request("loadAd " + adUnitId);
    }

    public static void showAd(string adUnitId)
    {
        Request("showAd " + adUnitId);
    }

    static void Request(string request)
    {
        requests.Add(request);
        Debug.Log("MoPubAds " + request);
    }
}
