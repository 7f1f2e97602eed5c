/*
 * Runs the game's scripts in-process and checks what they leave behind: the calls MoPub records,
 * PlayerPrefs values, which objects are active and the lines written to the console. All of that
 * state is static and shared, so the constructor resets it before each test and the assembly
 * attribute turns off parallel runs. Time passes only through Engine.Frame or Program.Run, so each
 * test sets exactly how many frames run and how long each one is.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean level and empty PlayerPrefs, lays levels out as the example does,
/// and runs frames through the engine stand-in.
/// </summary>
public class GameTests {
    /// <summary>
    /// The "[sound] click" lines the tests expect carry this clip's name.
    /// </summary>
    static readonly AudioClip Click = new AudioClip { name = "click" };
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Loading with no callback empties the previous test's level without laying anything out;
        // the callback is set again only afterwards.
        Application.onLoadLevel = null;
        Application.LoadLevel("Empty");
        Application.onLoadLevel = Program.Lay;
        PlayerPrefs.DeleteAll();
        MoPub.calls.Clear();
        UI_LevelManager.back = false;
        Arrow.target = null;
        // Redirected after the reset, so the line printed for the Empty load is not captured and
        // Printed starts empty.
        Console.SetOut(output);
    }

    string[] Printed
    {
        get { return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); }
    }

    /// <summary>
    /// Runs no frame, so no script has had Awake or Start yet; the holder must be active, or Find
    /// returns null and GetComponent throws.
    /// </summary>
    static T Load<T>(string level, string holder) where T : Component
    {
        Application.LoadLevel(level);
        return GameObject.Find(holder).GetComponent<T>();
    }

    /// <summary>
    /// Steps default to 0.1 seconds, not the example's 0.02, so Run(2.5f) is 25 frames.
    /// </summary>
    static void Run(float seconds, float step = 0.1f, GameObject zone = null, Collider other = null)
    {
        Program.Run(seconds, step, zone, other);
    }

    static Collider Player()
    {
        return GameObject.Find("Player").GetComponent<Collider>();
    }

    [Fact]
    public void MainMenuLoadsAdsShowsBannerOnceAfterBackAndHidesRemoveAds()
    {
        UI_LevelManager.back = true;
        Menu menu = Load<Menu>("MainMenu", "Menu");
        // Two frames: the first runs Start, yet the banner is shown only once over both, and back
        // is cleared.
        Run(0.2f);
        Assert.Equal(new[] { "createBanner " + MoPubAds._bannerAdUnitId + " TopLeft", "requestInterstitialAd " + MoPubAds._interstitialOnSelectionId,
            "requestInterstitialAd " + MoPubAds._interstitialOnStartId, "showBanner True" }, MoPub.calls);
        Assert.False(UI_LevelManager.back);
        Assert.True(menu.removeads.activeSelf);
        // Setting the pref after Start still hides the button on the very next frame.
        PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
        Engine.Frame(0.1f);
        Assert.False(menu.removeads.activeSelf);
    }

    [Fact]
    public void EscapeAsksToExitAndNoOrYesAnswers()
    {
        Menu menu = Load<Menu>("MainMenu", "Menu");
        Engine.Frame(0.1f);
        // The first frame ran Start; clearing the calls here leaves only what the escape frame
        // asks for.
        MoPub.calls.Clear();
        Engine.Frame(0.1f, "escape");
        Assert.True(menu.exitImage.gameObject.activeSelf);
        Assert.False(menu.background.gameObject.activeSelf);
        Assert.Equal(new[] { "showInterstitialAd " + MoPubAds._interstitialOnSelectionId }, MoPub.calls);
        menu.gameObject.SendMessage("onNo", Click);
        Assert.False(menu.exitImage.gameObject.activeSelf);
        Assert.True(menu.background.gameObject.activeSelf);
        menu.gameObject.SendMessage("onYes", Click);
        Assert.Equal(new[] { "[sound] click", "[sound] click", "[quit]" }, Printed.TakeLast(3));
    }

    [Fact]
    public void MenuButtonsOpenThePublisherPageAndLevelSelection()
    {
        Menu menu = Load<Menu>("MainMenu", "Menu");
        Engine.Frame(0.1f);
        int before = Printed.Length;
        menu.gameObject.SendMessage("onMoreApps", Click);
        menu.gameObject.SendMessage("onPlay", Click);
        // The company name has nothing to escape, so the search link holds it as is;
        // LevelSelection lays out only a camera.
        Assert.Equal(new[] { "[sound] click", "[url] market://search?q=pub:" + Application.companyName,
            "[ad] showInterstitialAd " + MoPubAds._interstitialOnSelectionId, "[sound] click", "[level] LevelSelection" }, Printed.Skip(before));
    }

    [Fact]
    public void RemovedAdsAskNothingOfTheSdk()
    {
        PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
        UI_LevelManager.back = true;
        Menu menu = Load<Menu>("MainMenu", "Menu");
        // Awake, Start and Update all run in this first frame, so the escape press reaches a
        // started menu.
        Engine.Frame(0.1f, "escape");
        menu.gameObject.SendMessage("onPlay", Click);
        Load<MainMenu>("GameOver", "MainMenu");
        Engine.Frame(0.1f);
        Application.LoadLevel("main_scene");
        GameObject.Find("start").SendMessage("OnTriggerEnter", Player());
        Engine.Frame(0.1f);
        // Once the pref is 1, the SDK gets no call at all across menu, escape, play, game over and
        // the start zone.
        Assert.Empty(MoPub.calls);
        Assert.False(UI_LevelManager.back);
    }

    [Fact]
    public void EndOfLevelUnlocksOneMoreShowsAdsAndHidesNextAtLevel10()
    {
        PlayerPrefs.SetInt("LevelNo", 10);
        PlayerPrefs.SetInt("UnLockedLevels", 10);
        MainMenu end = Load<MainMenu>("GameOver", "MainMenu");
        Engine.Frame(0.1f);
        // Level 10 with 10 unlocked raises the count to 11 on the first frame.
        Assert.Equal(11, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.Equal(new[] { "showBanner True", "showInterstitialAd " + MoPubAds._interstitialOnGpEndId }, MoPub.calls);
        Assert.False(end.NextButton.activeSelf);
        Assert.True(end.removeAds.activeSelf);
        PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
        Engine.Frame(0.1f);
        Assert.False(end.removeAds.activeSelf);
        PlayerPrefs.SetInt("LevelNo", 2);
        end = Load<MainMenu>("GameOver", "MainMenu");
        Engine.Frame(0.1f);
        // At level 2 the count stays at 11 and Next shows again.
        Assert.Equal(11, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.True(end.NextButton.activeSelf);
    }

    [Theory]
    [InlineData("OnReview", "[url] market://details?id=com.Company.ProductName")]
    [InlineData("OnFeedback", "[url] mailto:?subject=New%20Unity%20Project%20feedback")]
    [InlineData("OnCross", null)]
    public void RatingPromptOpensEveryThirdVisitAndEachAnswerClosesIt(string answer, string opened)
    {
        MainMenu end = null;
        // Each load builds a new MainMenu, so the visit count is kept outside it; the dialogue
        // opens on visits 3 and 6 only.
        for (int visit = 1; visit <= 6; visit++)
        {
            end = Load<MainMenu>("GameOver", "MainMenu");
            Engine.Frame(0.1f);
            Assert.Equal(visit % 3 == 0, end.rateUsDialogue.activeSelf);
        }
        int before = Printed.Length;
        end.gameObject.SendMessage(answer, Click);
        Assert.False(end.rateUsDialogue.activeSelf);
        // OnCross prints nothing, not even a sound; the other two print the sound and then the
        // link, with spaces escaped as %20.
        Assert.Equal(opened == null ? new string[0] : new[] { "[sound] click", opened }, Printed.Skip(before));
    }

    [Fact]
    public void EndOfLevelButtonsLoadTheirLevels()
    {
        PlayerPrefs.SetInt("LevelNo", 4);
        // No frame runs before the click, so these handlers work without Start having run.
        Load<MainMenu>("GameOver", "MainMenu").gameObject.SendMessage("onNext", Click);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("main_scene", Application.loadedLevelName);
        Load<MainMenu>("GameOver", "MainMenu").gameObject.SendMessage("onMainMenu", Click);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Load<MainMenu>("GameOver", "MainMenu").gameObject.SendMessage("OnRestartGame", Click);
        Assert.Equal("main_scene", Application.loadedLevelName);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelNo"));
    }

    [Fact]
    public void CountdownSwitchesTheBikeOnAfterAbout2Point6Seconds()
    {
        Application.LoadLevel("main_scene");
        BikeControl bike = GameObject.Find("Player").GetComponent<BikeControl>();
        // 25 frames of 0.1 seconds leave the bike off; three more, 2.8 seconds in all, switch it
        // on.
        Run(2.5f);
        Assert.False(bike.enabled);
        Run(0.3f);
        Assert.True(bike.enabled);
    }

    static TimeCounterGame Timer(int level, string sceneText)
    {
        PlayerPrefs.SetInt("LevelNo", level);
        TimeCounterGame timer = Load<TimeCounterGame>("main_scene", "Timer");
        // The scene text is replaced before the first frame, which is when Start runs.
        timer.timeText.text = sceneText;
        Engine.Frame(0.5f);
        return timer;
    }

    [Fact]
    public void LevelTimerTicksEachSecondAndEndsInTimeUp()
    {
        // Level 0 keeps the scene's 1:10, and each Run below is two half-second frames that take
        // one second off the shown time.
        TimeCounterGame timer = Timer(0, "1:10");
        foreach (string shown in new[] { "1:09", "1:08", "1:07", "1:06", "1:05", "1:04", "1:03", "1:02", "1:01", "1:00", "0:59" })
        {
            Run(1, 0.5f);
            Assert.Equal(shown, timer.timeText.text);
        }
        // After 59 more seconds the display reads 0:00 but the level stays loaded; one more second
        // loads GameOver with TimeUp stored under the GameOver key.
        Run(59, 0.5f);
        Assert.Equal("0:00", timer.timeText.text);
        Assert.Equal("main_scene", Application.loadedLevelName);
        Run(1, 0.5f);
        Assert.Equal("GameOver", Application.loadedLevelName);
        Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void LevelTimerLimitComesFromTheLevelAndAZeroLimitNeverCounts()
    {
        // Level 10 shows 9:30 over the scene's 0:00, while level 11 keeps 0:00 and never ends the
        // level.
        Assert.Equal("9:30", Timer(10, "0:00").timeText.text);
        TimeCounterGame outside = Timer(11, "0:00");
        Run(3, 0.5f);
        Assert.Equal("0:00", outside.timeText.text);
        Assert.Equal("main_scene", Application.loadedLevelName);
    }

    [Fact]
    public void StartZonePointsTheArrowAndOnlyThePlayerShowsTheTarget()
    {
        Application.LoadLevel("main_scene");
        GameObject start = GameObject.Find("start");
        Transform next = start.GetComponent<StartPosition>().nextPosition;
        // The Rock collider joins the level through its constructor; its entry still points the
        // arrow at the next target but leaves that target hidden.
        start.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Assert.Same(next, Arrow.target);
        Assert.False(next.gameObject.activeSelf);
        start.SendMessage("OnTriggerEnter", Player());
        Assert.True(next.gameObject.activeSelf);
    }

    [Fact]
    public void PickupCompletesAfterAStayInsideTheZone()
    {
        Application.LoadLevel("main_scene");
        GameObject start = GameObject.Find("start");
        start.SendMessage("OnTriggerEnter", Player());
        Reached pickup = start.GetComponent<StartPosition>().nextPosition.GetComponent<Reached>();
        GameObject zone = pickup.gameObject;
        // Five seconds of a non-player collider staying inside: the bar stays hidden, and the only
        // SDK call recorded so far hides the banner.
        Run(5, 0.1f, zone, new GameObject("Rock").AddComponent<Collider>());
        Assert.Equal(new[] { "showBanner False" }, MoPub.calls);
        Assert.False(pickup.loadingBar.activeSelf);
        zone.SendMessage("OnTriggerEnter", Player());
        Assert.True(pickup.loadingBar.activeSelf);
        Run(3.5f, 0.1f, zone, Player());
        // Leaving hides the bar; after re-entering, the box is still hidden at 2.5 seconds and
        // shown by 2.8.
        zone.SendMessage("OnTriggerExit", Player());
        Assert.False(pickup.loadingBar.activeSelf);
        zone.SendMessage("OnTriggerEnter", Player());
        Run(2.5f, 0.1f, zone, Player());
        Assert.False(pickup.box.activeSelf);
        Run(0.3f, 0.1f, zone, Player());
        Assert.True(pickup.box.activeSelf);
        Assert.False(pickup.loadingBar.activeSelf);
        Assert.Same(pickup.nextPosition, Arrow.target);
        Assert.True(pickup.nextPosition.gameObject.activeSelf);
        Assert.True(pickup.itemPicked.gameObject.activeSelf);
        Assert.Contains("[animation] ItemPicked", Printed);
        // The pickup zone is inactive now, so messages sent to it reach no script and frames skip
        // its scripts.
        Assert.False(zone.activeSelf);
        Run(3.1f, 0.1f, null, null);
        Assert.False(pickup.itemPicked.gameObject.activeSelf);
    }

    [Fact]
    public void AdTestButtonsReachTheSdk()
    {
        GameObject harness = Load<MopubTestingScript>("AdTest", "AdTest").gameObject;
        // The first frame's Start turns SDK logging on, the first call recorded.
        Engine.Frame(0.1f);
        // Engine.Call passes no argument to a method without parameters, so null serves as the
        // value here.
        harness.SendMessage("createBanner", null);
        // hideBanner with true records showBanner False, and with false records showBanner True.
        harness.SendMessage("hideBanner", true);
        harness.SendMessage("hideBanner", false);
        harness.SendMessage("destroyBanner", null);
        harness.SendMessage("loadInterstitial", "unit");
        harness.SendMessage("showInterstitial", "unit");
        Assert.Equal(new[] { "enableLogging True", "createBanner " + MoPubAds._bannerAdUnitId + " TopLeft", "showBanner False",
            "showBanner True", "destroyBanner", "requestInterstitialAd unit", "showInterstitialAd unit" }, MoPub.calls);
    }
}
