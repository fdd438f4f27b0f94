// Stand-in for the mobile ads plug-in's interstitial ads, an ad service that is not rebuilt: it shows
// nothing and counts the loads and the shows, so that a run can see whether an ad would have shown.
using UnityEngine;

public class GoogleMobileAd
{
    public static int interstitialLoads;

    public static int interstitialShows;

    public static void LoadInterstitialAd()
    {
        interstitialLoads++;
    }

    public static void ShowInterstitialAd()
    {
        interstitialShows++;
        Debug.Log("Interstitial ad shown (stand-in)");
    }
}
