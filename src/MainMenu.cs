/*
 * Drives the screen shown after a level. Its Start records progress, shows ads and may open the
 * rate prompt, all through PlayerPrefs. Each button handler plays a click through the main
 * camera's AudioSource, then changes scene or closes the rate dialogue.
 */
using UnityEngine;
using UnityEngine.UI; 

public class MainMenu : MonoBehaviour {
    public GameObject rateUsDialogue;
	public GameObject NextButton;
    public GameObject removeAds;

    void Awake()
    {
    }

	// Use this for initialization
	void Start () {
        // Unlocks the next level only when the level just played is the highest unlocked one. For
        // example, LevelNo 3 with UnLockedLevels 3 gives 4, while replaying level 2 changes
        // nothing.
        if (PlayerPrefs.GetInt("LevelNo") == PlayerPrefs.GetInt("UnLockedLevels"))
        {
            Debug.Log("Garvivan");
            PlayerPrefs.SetInt("UnLockedLevels", PlayerPrefs.GetInt("UnLockedLevels") + 1);
        }

        // A RemoveAd value of 0 means ads still run; a key that was never saved also reads as 0.
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
        {
            MoPubAds.showBanner();
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
		
		// Level 10 is treated as the last level here, so it gets no Next button.
		if (PlayerPrefs.GetInt ("LevelNo") == 10) {
			NextButton.SetActive (false);
		}



        // Counts visits to this screen, and every third visit opens the rate dialogue and restarts
        // the count. For example, 2 becomes 3, the dialogue shows, and the count goes back to 0.
        PlayerPrefs.SetInt("counter", PlayerPrefs.GetInt("counter") + 1);
        if (PlayerPrefs.GetInt("counter") == 3)
        {
            rateUsDialogue.SetActive(true);
            PlayerPrefs.SetInt("counter", 0);
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so the remove-ads button disappears as soon as the pref turns to 1
        // while the screen is open.
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1 && removeAds.activeSelf)
        {
            removeAds.SetActive(false);
        }
	}
	
	public void onMainMenu (AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
		Application.LoadLevel ("MainMenu");
	}
	
	public void onNext (AudioClip ButtonSound)
	{
	    Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        // LevelNo is raised before main_scene reloads, so that scene's level-based setup, such as
        // the time limit, reads the new level.
        PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
        Application.LoadLevel("main_scene");
		
	}
	
	public void OnRestartGame(AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);

		Application.LoadLevel ("main_scene");
	}
    public void OnReview(AudioClip ButtonSound)
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        rateUsDialogue.SetActive(false);
		AGameUtils.rateUsLink ();
        
    }
	public void OnFeedback (AudioClip ButtonSound)
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonSound);
		rateUsDialogue.SetActive(false);
		AGameUtils.SendFeedbackMail ();
	}

    /// <summary>
    /// Closes the dialogue without a click sound and without opening any link.
    /// </summary>
    public void OnCross(AudioClip ButtonSound)
    {
        
        rateUsDialogue.SetActive(false);
    }

  
}
