/*
 * Tests the back-key exit dialog, the store links, and when banners and interstitials are
 * requested and shown. It also covers the remove-ads purchase. Ads builds a ShowAdmob object per
 * screen while the banner and interstitial live in ShowAdmob statics, so the constructor resets
 * them. Printed captures a frame's console output, and the tests count lines in it.
 */
using ChartboostSDK;
using Soomla.Store;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The back key, the links, the ads and the remove-ads purchase.</summary>
public class StoreAndAdsTests : GameTest
{
    public StoreAndAdsTests()
    {
        // This runs after the base constructor, so the statics are reset on top of the cleared
        // host.
        ShowAdmob.count = 1;
        ShowAdmob.bannerView = null;
        ShowAdmob.interstitial = null;
    }

    static ShowAdmob Ads(string scene)
    {
        // The analytics component is added and wired before the test steps a frame. currentScene
        // takes the short name and scenename adds "Scene", so "sel" gives "selScene", as the
        // printed "screen selScene" shows.
        var ads = Make("ads", typeof(GoogleAnalyticsV3), typeof(ShowAdmob)).GetComponent<ShowAdmob>();
        ads.currentScene = scene;
        ads.scenename = scene + "Scene";
        ads.googleAnalytics = ads.GetComponent<GoogleAnalyticsV3>();
        return ads;
    }

    [Fact]
    public void BackKeyOpensTheExitDialogWhereNoClosesAndYesQuits()
    {
        // Escape opens the inactive dialog, and "no" closes it without quitting. A second Escape
        // needs two frames before "yes" is pressed and asks the host to quit.
        var exit = Inactive("exit");
        Make<KeyBackClick>("back").exit = exit;
        var yes = Child(exit, "yes", typeof(KeyBackClick));
        var no = Child(exit, "no", typeof(KeyBackClick));
        yes.GetComponent<KeyBackClick>().exit = no.GetComponent<KeyBackClick>().exit = exit;
        EngineHost.Step();

        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Step();
        Assert.True(exit.activeSelf);
        Press(no);
        Assert.False(exit.activeSelf);
        Assert.False(EngineHost.QuitRequested);

        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Step();
        EngineHost.Step();
        Press(yes);
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void LinksOpenTheirStorePagesOnRelease()
    {
        var rate = Make("rate-us", typeof(morefun));
        var more = Make("more-fun", typeof(morefun));

        // Links open only on release, not on press, and in the order they were released.
        Press(rate);
        Assert.Empty(EngineHost.OpenedUrls);
        Release();
        Press(more);
        Release();

        Assert.Equal(2, EngineHost.OpenedUrls.Count);
        Assert.Contains("/details?id=", EngineHost.OpenedUrls[0]);
        Assert.Contains("/developer?id=", EngineHost.OpenedUrls[1]);
    }

    /// <summary>Loads the screen's scene, then runs its first frame; returns what that frame prints.</summary>
    static string NextScreen(string scene)
    {
        // Loading the scene clears the old screen's objects, so a fresh ads object is made before
        // its first frame is captured.
        Application.LoadLevel(scene + "Scene");
        EngineHost.Step();
        Ads(scene);
        return Printed(EngineHost.Step);
    }

    static int AdMobShown(string printed)
    {
        return Regex.Matches(printed, "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID shown and closed").Count;
    }

    [Fact]
    public void AdsAreRequestedOnceAndEachChartboostFailureShowsOneAdMobInterstitial()
    {
        // The first frame on main prints the screen and a Chartboost miss but shows no AdMob ad.
        // By the second frame the banner is visible, the interstitial is loaded and Chartboost has
        // one cached at MainMenu.
        Ads("main");
        var printed = Printed(EngineHost.Step);
        Assert.Contains("screen mainScene", printed);
        Assert.Contains("no interstitial at Main Menu", printed);
        Assert.Equal(0, AdMobShown(printed));
        Assert.False(ShowAdmob.interstitial.IsLoaded());
        EngineHost.Step();
        var banner = ShowAdmob.bannerView;
        var interstitial = ShowAdmob.interstitial;
        Assert.True(banner.Visible);
        Assert.True(interstitial.IsLoaded());
        Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenu));

        printed = NextScreen("sel");
        // The selection screen reuses the same static banner and interstitial and prints nothing
        // about Chartboost.
        Assert.Same(banner, ShowAdmob.bannerView);
        Assert.Same(interstitial, ShowAdmob.interstitial);
        Assert.DoesNotContain("Chartboost", printed);
        Assert.Contains("screen selScene", printed);

        // The main menu's handlers are still on Chartboost's events, yet one failure shows one ad.
        printed = NextScreen("mid");
        Assert.Contains("no interstitial at Game Screen", printed);
        Assert.Equal(1, AdMobShown(printed));
        Assert.False(ShowAdmob.interstitial.IsLoaded());

        // Escape on the game screen caches a Quit interstitial without showing another AdMob ad.
        EngineHost.Step();
        EngineHost.PressKey(KeyCode.Escape);
        printed = Printed(EngineHost.Step);
        Assert.Equal(1, AdMobShown(printed));
        Assert.True(Chartboost.hasInterstitial(CBLocation.Quit));
    }

    [Fact]
    public void OwnedRemoveAdsHidesTheBannerAndAsksForNoAd()
    {
        Ads("sel");
        EngineHost.Step();
        // The pref is set between screens, so the mid screen starts up already owning remove-ads.
        PlayerPrefs.SetInt("removeads", 1);

        Ads("mid");
        EngineHost.Step();
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Step();

        Assert.False(ShowAdmob.bannerView.Visible);
        Assert.False(Chartboost.hasInterstitial(CBLocation.GameScreen));
        Assert.False(Chartboost.hasInterstitial(CBLocation.Quit));
    }

    [Fact]
    public void RemoveAdsButtonBuysUnpaidUntilTheMarketIsPaid()
    {
        Ads("sel");
        var button = Make("remove-adds", typeof(InappManager));
        // The store must report one good at start-up.
        Assert.Contains("initialized with 1 goods", Printed(EngineHost.Step));

        // A press scales the button to 0.8 and release restores it. An unpaid purchase leaves the
        // balance and pref at 0 and the banner shown.
        Assert.True(Press(button));
        Assert.Equal(0.8f, button.transform.localScale.x);
        Release();
        Assert.Equal(1f, button.transform.localScale.x);
        EngineHost.Step();
        Assert.Equal(0, StoreInventory.GetItemBalance("removeads"));
        Assert.Equal(0, PlayerPrefs.GetInt("removeads"));
        Assert.True(ShowAdmob.bannerView.Visible);
        Assert.True(button.activeSelf);

        // A paid purchase sets the pref and hides the banner at once, but the button turns itself
        // off only on the next frame.
        StandInMarket.PayNextPurchase();
        Press(button);
        Release();
        Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
        Assert.False(ShowAdmob.bannerView.Visible);
        Assert.True(button.activeSelf);
        EngineHost.Step();
        Assert.False(button.activeSelf);
    }
}
