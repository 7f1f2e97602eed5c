// A plain stand-in for the MoPub ads SDK, not MoPub: no ad is fetched or drawn. Each call prints one
// line and is recorded in calls, so that a test can read what the game asked of it.
using System;
using System.Collections.Generic;

public enum MoPubAdPosition {
    TopLeft
}

public static class MoPub {
    public static readonly List<string> calls = new List<string>();

    public static void createBanner(string adUnitId, MoPubAdPosition position)
    {
        Record("createBanner", adUnitId, position);
    }

    public static void showBanner(bool show)
    {
        Record("showBanner", show);
    }

    public static void destroyBanner()
    {
        Record("destroyBanner");
    }

    public static void requestInterstitialAd(string adUnitId)
    {
        Record("requestInterstitialAd", adUnitId);
    }

    public static void showInterstitialAd(string adUnitId)
    {
        Record("showInterstitialAd", adUnitId);
    }

    public static void enableLogging(bool enable)
    {
        Record("enableLogging", enable);
    }

    static void Record(params object[] call)
    {
        string line = string.Join(" ", call);
        calls.Add(line);
        Console.WriteLine("[ad] " + line);
    }
}
