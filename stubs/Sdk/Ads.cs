// Stand-in for the ConsoliAds ad SDK (ConsoliAds, ConsoliGSSUtills): shows no ads, prints and records each request.
using System;
using System.Collections.Generic;
using DG.Tweening;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    // Raised when the player has watched a rewarded video to its end.
    public static event Action onRewardedVideoAdShownEvent;

    public string gpMoreAppsURL = "https://play.google.com/store/apps";

    public void LoadRewarded(int placeIndex)
    {
        ConsoliGSSUtills.Record("LoadRewarded(" + placeIndex + ")");
    }

    internal static void RaiseRewardedVideoShown()
    {
        if (onRewardedVideoAdShownEvent != null)
            onRewardedVideoAdShownEvent();
    }
}

public static class ConsoliGSSUtills
{
    // Every ad request the game made, in order (for tests).
    public static readonly List<string> calls = new List<string>();

    public static void showAd(int placeIndex)
    {
        Record("showAd(" + placeIndex + ")");
    }

    // The video counts as watched when it closes: on the next frame, as the SDK reports it after
    // the game's call has returned (GameManager.WatchVideoAd sets its reward key after calling).
    public static void showRewardedVideo()
    {
        Record("showRewardedVideo");
        DOTween.Add(null, 0f, null).OnComplete(ConsoliAds.RaiseRewardedVideoShown);
    }

    public static void hideBanner()
    {
        Record("hideBanner");
    }

    public static void removeAds()
    {
        Record("removeAds");
    }

    public static void openRateApp()
    {
        Record("openRateApp");
    }

    public static void sendFeedbackEmail()
    {
        Record("sendFeedbackEmail");
    }

    internal static void Record(string call)
    {
        calls.Add(call);
        Console.WriteLine("[ads] " + call);
    }
}
