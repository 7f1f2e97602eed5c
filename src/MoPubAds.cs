using UnityEngine;

/// <summary>
/// The game's ad settings. Each call passes on to the MoPub SDK. The ad unit ids are placeholders for
/// the app's own ad units.
/// </summary>
public static class MoPubAds {
    // PlayerPrefs key, set to 1 once ads are removed.
    public const string _RemoveAdPrefs = "RemoveAds";

    public const string _bannerAdUnitId = "banner";
    public const string _interstitialOnSelectionId = "interstitial-selection";
    public const string _interstitialOnStartId = "interstitial-start";
    public const string _interstitialOnGpEndId = "interstitial-gameplay-end";

    public const string _locMainMenuScene = "MainMenu";
    public const string _locSelectionScene = "LevelSelection";
    public const string _locGameOver = "GameOver";

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        MoPub.createBanner(adUnitId, position);
    }

    public static void showBanner()
    {
        MoPub.showBanner(true);
    }

    public static void hideBanner()
    {
        MoPub.showBanner(false);
    }

    public static void destroyBanner()
    {
        MoPub.destroyBanner();
    }

    public static void loadAd(string adUnitId)
    {
        MoPub.requestInterstitialAd(adUnitId);
    }

    public static void showAd(string adUnitId)
    {
        MoPub.showInterstitialAd(adUnitId);
    }

    public static void showLogs(bool show)
    {
        MoPub.enableLogging(show);
    }
}
