/*
 * Drives the game's scripts through the stub engine: each test starts from a reset engine, emptied
 * and saved prefs and freshly registered scenes, then loads scenes, runs frames or taps objects,
 * and checks the timed log, positions, alphas and active flags. Line and At find a log line by its
 * text and read the time stamp at its start. Engine, PlayerPrefs and the game's counters are
 * static and shared by all tests, so parallel runs are turned off.
 */
using System.Globalization;
using System.Linq;
using com.microeyes.admob;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so this runs before each one; saving the emptied prefs
    /// overwrites PlayerPrefs.txt, so no earlier run's progress leaks into the test.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Program.Scenes();
    }

    /// <summary>
    /// Index of the first log line holding text, or -1, which the asserts compare against.
    /// </summary>
    static int Line(string text)
    {
        return Engine.Log.FindIndex(l => l.Contains(text));
    }

    static float At(string text)
    {
        // The first seven characters are the time field that Engine.Write pads to width 7, so "
        // 10.00" gives 10.
        return float.Parse(Engine.Log[Line(text)].Substring(0, 7), CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    static void Play(string scene, float seconds)
    {
        Engine.LoadScene(scene);
        Engine.Run(seconds);
    }

    /// <summary>
    /// 0.1 s lets the level's Start run, three kills of 10 meet LevelTarget 3, and a further 0.1 s
    /// lets the scripts react; the level's Score ends at 30.
    /// </summary>
    static void Win(string level)
    {
        Play(level, 0.1f);
        for (int i = 0; i < 3; i++)
            Assert.True(Program.Command("kill 10"));
        Engine.Run(0.1f);
    }

    [Fact]
    public void ShareStartsATextIntentWithSubjectAndBody()
    {
        ShareApp.shareText();

        // No frame has run, so the stamp is 0.00.
        Assert.Equal("   0.00  com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent"
            + " setAction(android.content.Intent.ACTION_SEND) setType(text/plain)"
            + " putExtra(android.content.Intent.EXTRA_SUBJECT, American Sniper Contract)"
            + " putExtra(android.content.Intent.EXTRA_TEXT, " + ShareApp.body + "))", Engine.Log.Last());
    }

    [Fact]
    public void RatedOpensTheStoreAndIsLogged()
    {
        JalroRenNativePopUpHandler.JalroRenRatePopUpOpen();
        Assert.True(Line("Rate pop-up: AMERICAN SNIPER CONTRACT") >= 0);
        Assert.Equal(-1, Line("Open URL"));

        MNP.Answer(MNDialogResult.RATED);

        Assert.True(Line("Open URL " + JalroRenNativePopUpHandler.AppUrl) >= 0);
        Assert.True(Line("Rate Option picked") >= 0);
    }

    [Fact]
    public void InterstitialShowsOnlyOnceRequested()
    {
        addingAdSetUp.CreateInterstitialADS();
        addingAdSetUp.ShowInterstitialADS();
        Assert.Equal(-1, Line("shown"));

        addingAdSetUp.RequestingForInterstitialADS();
        addingAdSetUp.ShowInterstitialADS();
        Assert.True(Line("Ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown") >= 0);
    }

    [Fact]
    public void BannerIsCreatedLoadedShownAndHidden()
    {
        addingAdSetUp.OnBannerCreate();
        addingAdSetUp.OnBannerLoad();
        addingAdSetUp.OnBannerShow();
        addingAdSetUp.OnBannerHide();

        // Substring(9) drops the seven-wide time and its two spaces. The created line names the
        // AdUnitId, the others the key Banner_1.
        Assert.Equal(new[] { "Ad: banner YOUR_BANNER_AD_UNIT_ID created, SmartBanner Portrait, FadeIn in, None out",
            "Ad: banner Banner_1 loaded", "Ad: banner Banner_1 shown at Bottom Center", "Ad: banner Banner_1 hidden" },
            Engine.Log.Select(l => l.Substring(9)));
    }

    [Fact]
    public void SplashFadesInTheLogoAndLoadsTheMenuAt10Seconds()
    {
        Play("Loading", 0.5f);
        Assert.Equal(0, Find("logo").renderer.material.color.a);
        Assert.True(Find("smallCube").activeSelf);
        Assert.False(Find("loading").activeSelf);

        // 0.5 s plus 9.4 s is 9.9 s: both fades have ended, before the menu loads at 10 s.
        Engine.Run(9.4f);
        Assert.Equal(1, Find("logo").renderer.material.color.a);
        Assert.Equal(1, Find("logoText").renderer.material.color.a);
        Assert.False(Find("smallCube").activeSelf);
        Assert.True(Find("loading").activeSelf);

        Engine.Run(0.2f);
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.Equal(10, At("Loaded scene MenuScene"));
    }

    [Fact]
    public void KeeperPlaysMusicLoadsAnInterstitialAndOutlivesLoads()
    {
        Play("Loading", 10.5f);
        Assert.Equal(8, At("Music plays on AdsAndMusic"));
        // 2.73 is the printed stamp of a frame, 82/30 s rounded to two places.
        Assert.Equal(2.73f, At("Ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded"));
        Assert.True(AdmobManager.Get<InterstitialAd>("Interstitial_1").IsLoaded);
        Assert.Equal("MenuScene", Application.loadedLevelName);

        // Loading again builds a second keeper; only one forAddingAds must remain among active
        // objects afterwards.
        Play("Loading", 0.1f);
        Assert.Single(Object.FindObjectsOfType(typeof(forAddingAds)));
    }

    [Fact]
    public void MenuButtonsSlideInAndLoadTheirScenes()
    {
        Play("MenuScene", 6.5f);
        Assert.Equal(1, Find("titleName").renderer.material.color.a);
        // After 6.5 s the slide-ins have ended, so these are the buttons' end positions.
        Assert.Equal(0.92f, Find("PlayBtn").transform.position.y);
        Assert.Equal(-1.18f, Find("SettingsBtn").transform.position.y);
        Assert.Equal(-3.82f, Find("FbLikeBtn").transform.position.y);
        Engine.Tap("FbLikeBtn");
        Assert.True(Line("Open URL https://www.facebook.com/ExampleStudio/") >= 0);
        Engine.Tap("SettingsBtn");
        Assert.Equal("Settings", Application.loadedLevelName);

        Play("MenuScene", 0.1f);
        Engine.Tap("PlayBtn");
        Assert.Equal("LvlSelection", Application.loadedLevelName);
    }

    [Fact]
    public void SoundButtonsMuteAndRestore()
    {
        Play("Settings", 0.1f);
        Assert.False(Find("SoundOFF").activeSelf);

        Engine.Tap("SoundON");
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Find("SoundON").activeSelf);
        Assert.True(Find("SoundOFF").activeSelf);

        Engine.Tap("SoundOFF");
        Assert.False(AudioListener.pause);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Find("SoundON").activeSelf);
        Assert.False(Find("SoundOFF").activeSelf);

        Engine.Tap("FbLikeBtn");
        Assert.True(Line("Open URL https://www.facebook.com/ExampleStudio/") >= 0);
    }

    [Fact]
    public void SavedCountOpensOnlyTheMissionsItAllows()
    {
        PlayerPrefs.SetInt("Level_Unlock_Count", 2);
        Play("LvlSelection", 0.1f);
        // "3" and "4" are the objects Build made for tap names that no SelectLevel field took.
        Engine.Tap("3");
        Engine.Tap("4");
        Engine.Run(1);
        Assert.Equal(0, Find("mission3").transform.position.x);
        Assert.Equal(0.5f, Find("mission3").transform.position.y);
        // With a saved count of 2, mission 3 moves in while mission 4 stays at the x of 10 the
        // host gave it.
        Assert.Equal(10, Find("mission4").transform.position.x);

        Engine.Tap("StartMissionBtn3");
        Assert.Equal("Level1.3", Application.loadedLevelName);
    }

    [Fact]
    public void ReachingTheTargetCountsTheWinOnceAndLoadsLevelComplete()
    {
        // Static fields outlive test instances, so the count is reset by hand.
        SelectLevel.levelUnlockCount = 0;
        Win("Level1.1");
        Assert.Equal(1, SelectLevel.levelUnlockCount);
        // A fourth kill past the target does not raise the count again.
        Assert.True(Program.Command("kill 10"));
        Engine.Run(2.5f);
        Assert.Equal(1, SelectLevel.levelUnlockCount);
        // LevelComplete loads two seconds after the win is logged, checked to two decimal places.
        Assert.Equal(2, At("Loaded scene LevelComplete") - At("levelcomplete true"), 2);

        Win("Level1.1");
        Assert.Equal(1, SelectLevel.levelUnlockCount);

        // A new level's Start zeroes its own counts.
        Play("Level1.2", 0.1f);
        Assert.Equal(0, DamageManager.enemyCount);
        Assert.Equal(0, DamageManager.Score);
    }

    [Fact]
    public void WonMissionStaysOpenAfterARestart()
    {
        SelectLevel.levelUnlockCount = 0;
        Win("Level1.1");

        // Reset drops PlayerPrefs' cached values, so this proves the win reached the file.
        Engine.Reset();
        SelectLevel.levelUnlockCount = 0;
        Program.Scenes();
        Play("LvlSelection", 0.1f);
        Engine.Tap("2");
        Engine.Run(1);
        Assert.Equal(0, Find("mission2").transform.position.x);
    }

    [Fact]
    public void LevelCompleteShowsScoresRatePromptAndAd()
    {
        LevelComplete.numberForRate = 0;
        Win("Level1.1");
        // Read before LevelComplete loads, for comparison with its text.
        int total = DamageManager.totalScore;
        Engine.Run(2);
        Assert.Equal("LevelComplete", Application.loadedLevelName);
        Assert.Equal("30", Find("scoreText").guiText.text);
        Assert.Equal("" + total, Find("totalScoreText").guiText.text);
        Assert.Equal(-1, Line("Rate pop-up"));

        // On this second showing the rate pop-up appears, and the requested interstitial is the
        // last line logged.
        addingAdSetUp.CreateInterstitialADS();
        addingAdSetUp.RequestingForInterstitialADS();
        Play("LevelComplete", 2);
        Assert.True(Line("Rate pop-up") >= 0);
        Assert.Equal(Engine.Log.Count - 1, Line("Ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown"));
        Engine.Tap("NextBtn");
        Assert.Equal("LvlSelection", Application.loadedLevelName);
    }

    [Fact]
    public void LevelFailRetryGoesToMissionSelection()
    {
        addingAdSetUp.CreateInterstitialADS();
        addingAdSetUp.RequestingForInterstitialADS();
        Play("LevelFail", 1.6f);
        Assert.Equal(1.5f, At("Ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown"));
        // "retry" is no host command, so Command rejects it.
        Assert.False(Program.Command("retry"));
        Engine.Tap("RetryBtn");
        Assert.Equal("LvlSelection", Application.loadedLevelName);
    }
}
