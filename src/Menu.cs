/*
 * Runs the title menu. It prepares ad slots on wake and opens an exit confirmation when escape is
 * pressed. It also routes the Play, More Apps and Yes/No buttons, and each one plays its click
 * through the main camera's AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
	public Image exitImage;
	public Image background;
    public GameObject removeads;
	void Awake()
    {
        // The banner and both interstitials are set up in Awake, before Start, so later showBanner
        // and showAd calls have something to show. All of this is skipped once ads are removed.
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
        {
            MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
            MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
            MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
        }
    }
	// Use this for initialization
	void Start () {
        
		// The static flag is cleared after use, so the banner is shown here again only after
		// something sets the flag anew.
		if (UI_LevelManager.back)
		{
			
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showBanner();
            }
			UI_LevelManager.back = false;

		}

			
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so the remove-ads button hides as soon as the pref turns to 1.
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1 && removeads.activeSelf)
        {
            removeads.SetActive(false);
        }

		// Escape swaps the background for the exit confirmation; onNo swaps them back and onYes
		// quits.
		if (Input.GetKeyUp("escape"))
		{
            if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
            }
            exitImage.gameObject.SetActive(true);
            background.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// When ads are on, the selection interstitial shows before LevelSelection loads.
	/// </summary>
	public void onPlay (AudioClip ButtonSound){
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        }
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
		Application.LoadLevel("LevelSelection");
	}
	
	public void onMoreApps (AudioClip ButtonSound){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
		AGameUtils.moreAppsLink ();
	}
	
	public void onNo (AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
		exitImage.gameObject.SetActive(false);
		background.gameObject.SetActive(true);
	}
	
	public void onYes (AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
		Application.Quit();
	}
	
}
