using UnityEngine;

/// <summary>
/// Ad test harness. It turns on SDK logging, and its buttons create, hide, show and destroy the
/// banner and load and show interstitials.
/// </summary>
public class MopubTestingScript : MonoBehaviour {

   

    // Use this for initialization
    void Start()
    {
        MoPubAds.showLogs(true);

    }
    // Update is called once per frame
    void Update()
    {

    }

    public void createBanner()
    {
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
    }
    public void destroyBanner()
    {
        MoPubAds.destroyBanner();
    }

    public void hideBanner(bool hide)
    {
        if (hide)
        {
            MoPubAds.hideBanner();
        }
        else
        {
            MoPubAds.showBanner();
        }
    }

  
    #region LoadInterstitialMethods
    public void loadInterstitial(string adUnit)
    {
        // Any ad unit other than selection or game-over maps to the main menu location.
        string location = MoPubAds._locMainMenuScene;
        if (adUnit.Equals(MoPubAds._interstitialOnSelectionId))
        {
            location = MoPubAds._locSelectionScene;
        }
        else if (adUnit.Equals(MoPubAds._interstitialOnGpEndId))
        {
            location = MoPubAds._locGameOver;
        }
        MoPubAds.loadAd(adUnit);
    }
    /// <summary>
    /// This uses the same ad-unit-to-location mapping as loadInterstitial.
    /// </summary>
    public void showInterstitial(string adUnit)
    {
        string location = MoPubAds._locMainMenuScene;
        if (adUnit.Equals(MoPubAds._interstitialOnSelectionId))
        {
            location = MoPubAds._locSelectionScene;
        }
        else if (adUnit.Equals(MoPubAds._interstitialOnGpEndId))
        {
            location = MoPubAds._locGameOver;
        }
        MoPubAds.showAd(adUnit);
    }
    #endregion


}
