using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    static int Line(string text)
    {
        return Engine.Log.FindIndex(l => l.Contains(text));
    }

    static float At(string text)
    {
        return float.Parse(Engine.Log[Line(text)].Substring(0, 7), CultureInfo.InvariantCulture);
    }

    [Fact]
    public void ShareStartsATextIntentWithSubjectAndBody()
    {
        ShareApp.shareText();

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

        Assert.Equal(new[] { "Ad: banner YOUR_BANNER_AD_UNIT_ID created, SmartBanner Portrait, FadeIn in, None out",
            "Ad: banner Banner_1 loaded", "Ad: banner Banner_1 shown at Bottom Center", "Ad: banner Banner_1 hidden" },
            Engine.Log.Select(l => l.Substring(9)));
    }
}
