// Stand-in for the ad service, which no ad network here can reach: a rewarded video is reported
// as shown at once, and an interstitial is only logged.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static event Action onRewardedVideoAdShownEvent;

    internal static void RewardedVideoAdShown()
    {
        if (onRewardedVideoAdShownEvent != null)
        {
            onRewardedVideoAdShownEvent();
        }
    }
}

public class ConsoliGSSUtills
{
    public static void showRewardedVideo()
    {
        ConsoliAds.RewardedVideoAdShown();
    }

    public static void showInterstitial()
    {
        Debug.Log("Interstitial ad requested");
    }
}
