/*
 * Drives the native-facing layer (dialogs, sharing, game services, ads, billing and analytics)
 * through the KitTest fixture and checks results through printed lines, counters and manager
 * state. Several tests call both a facade and NativeAPI directly, which shows which rules each
 * layer applies. The fixture gives the first leaderboard and achievement new uids per test, so
 * stored scores and progress start fresh, and it resets SubmissionsToLose to 0 and StorePays to
 * false, so every submission succeeds and purchases go unpaid until a test changes them.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using VALDATEC.Native;
using Xunit;

public class NativeAPITests : KitTest
{
    /// <summary>
    /// Reads the uid through the current config, so assertions use the one the fixture generated
    /// for this test.
    /// </summary>
    string LeaderboardId { get { return Config.lblist.listlb[0].uid; } }
    string AchievementId { get { return Config.aclist.listac[0].uid; } }

    [Fact]
    public void DialogsAreShownAndTheUsersAnswerComesBack()
    {
        // Starting at YES means the final NO proves the second answer replaced the first.
        EnumConfigs.DialogResultCode answer = EnumConfigs.DialogResultCode.YES;
        bool messageClosed = false;
        Action<EnumConfigs.DialogResultCode> onDialog = result => answer = result;
        Action onMessage = () => messageClosed = true;
        // The finally block removes both handlers, so the singleton stops calling into this test's
        // locals in later tests.
        NativeAPI.Instance.OnDialogComplete += onDialog;
        NativeAPI.Instance.OnMessageComplete += onMessage;
        try
        {
            DialogAPI.Instance.ShowPreloader("Loading", "Please wait");
            DialogAPI.Instance.HidePreloader();
            DialogAPI.Instance.ShowNotificationPopups("Bonus", "+10 coins");
            DialogAPI.Instance.ShowMobileNativeDialog("Rate us", "Do you like the game?");
            // Pressing the button answers the open dialog synchronously, firing OnDialogComplete
            // and logging the result.
            MobileNativeDialog.PressButton(MNDialogResult.YES);
            DialogAPI.Instance.ShowMobileNativeDialog("Rate us", "Do you like the game?");
            MobileNativeDialog.PressButton(MNDialogResult.NO);
            DialogAPI.Instance.ShowMobileNativeMessage("Saved", "Your game was saved");
            MobileNativeMessage.PressOk();
            // A second message shown and closed adds a second handler line, giving the count of 2
            // checked below.
            DialogAPI.Instance.ShowMobileNativeMessage("Saved", "Your game was saved");
            MobileNativeMessage.PressOk();
        }
        finally
        {
            NativeAPI.Instance.OnDialogComplete -= onDialog;
            NativeAPI.Instance.OnMessageComplete -= onMessage;
        }

        string printed = Output();
        Assert.Contains("Device: preloader shown: Loading - Please wait", printed);
        Assert.Contains("Device: preloader hidden", printed);
        Assert.Contains("Device: notification: Bonus - +10 coins", printed);
        Assert.Contains("Device: dialog shown: Rate us - Do you like the game?", printed);
        Assert.Equal(EnumConfigs.DialogResultCode.NO, answer);
        // Each answer is logged once, so a later dialog does not repeat an earlier result.
        Assert.Equal(1, Count(printed, "DialogAPI ShowMobileNativeDialog YES"));
        Assert.Equal(1, Count(printed, "DialogAPI ShowMobileNativeDialog NO"));
        Assert.Equal(2, Count(printed, "OnMessageComplete += () =>"));
        Assert.Contains("Device: message shown: Saved - Your game was saved", printed);
        Assert.True(messageClosed);
    }

    [Fact]
    public void SharesGetTheTitleMessageAndTheScreenCapturedAtTheEndOfTheFrame()
    {
        // Shares with a given title, message or texture go out at once, and a null image prints as
        // "no image"; screenshot shares wait for the end of the frame to capture the 1280x720
        // screen, so they only print after RunFrame.
        ShareAPI.Instance.NativeShare("My score", "I scored 10");
        ShareAPI.Instance.FacebookShare("Level up", new Texture2D(8, 4, TextureFormat.RGB24, false));
        ShareAPI.Instance.NativeShareScreenshot("Look", "at this");
        ShareAPI.Instance.TwitterShareScreenshot("Tweet");
        ShareAPI.Instance.FacebookShareScreenshot("Post");
        ShareAPI.Instance.TwitterShare("Plain", null);
        string beforeFrameEnd = Output();
        EngineHost.RunFrame();
        string atFrameEnd = Output();

        Assert.Contains("Share sheet: My score - I scored 10", beforeFrameEnd);
        Assert.Contains("Facebook share: Level up, image 8x4", beforeFrameEnd);
        Assert.Contains("Twitter share: Plain, no image", beforeFrameEnd);
        Assert.DoesNotContain("Share sheet: Look", beforeFrameEnd);
        Assert.Contains("Share sheet: Look - at this, image 1280x720", atFrameEnd);
        Assert.Contains("Twitter share: Tweet, image 1280x720", atFrameEnd);
        Assert.Contains("Facebook share: Post, image 1280x720", atFrameEnd);
    }

    [Fact]
    public void GameServicesKeepScoresAndAchievementsOfTheConfiguredBoards()
    {
        // Incrementing by 5 reads back as 50 percent, which fits 5 of 10 total steps under the
        // percent rule shown in the achievement test below.
        GameServiceAPI.Instance.Init();
        GameServiceAPI.Instance.LeaderBoardsSubmitScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE, 120);
        GameServiceAPI.Instance.AchievementsIncrement(EnumConfigs.AchievementCode.INCREMENT, 5);

        Assert.Equal(120, GameServiceAPI.Instance.LeaderBoardsGetCurrentPlayerScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE));
        // The only score on a fresh board ranks first.
        Assert.Equal(1, GameServiceAPI.Instance.LeaderBoardsGetCurrentPlayerRank(EnumConfigs.LeaderBoardCode.INTBESTSCORE));
        // NativeAPI reads the same stored score as the facade.
        Assert.Equal(120, NativeAPI.Instance.LeaderBoardsGetScoreInfos(EnumConfigs.LeaderBoardCode.INTBESTSCORE).LongScore);
        Assert.Equal(50, UM_GameServiceManager.Instance.GetAchievementProgress(AchievementId));
        Assert.StartsWith("local-", GameAPI.Instance.GetPlayerInfos().getId());

        // The UI listing prints each board's uid and score indented by two spaces.
        GameServiceAPI.Instance.GameServiceShowUI();
        Assert.Contains("  " + LeaderboardId + ": 120", Output());

        // Reset brings this achievement's progress back to 0.
        GameServiceAPI.Instance.AchievementsReset();
        Assert.Equal(0, UM_GameServiceManager.Instance.GetAchievementProgress(AchievementId));
    }

    [Fact]
    public void TheProviderComesFromTheLeaderboardsThenTheAchievementsAndNoneLeavesTheServiceDown()
    {
        // Kept alive: destroying any GameServiceAPI ends the singleton for good.
        GameServiceAPI service = new GameObject("GameServiceAPI under test").AddComponent<GameServiceAPI>();
        // While the first leaderboard is enabled, its list's provider decides, so an unrecognised
        // name leaves the service down even though the achievement list names a provider.
        Config.lblist.serviceprovider = "unknown";
        Config.aclist.serviceprovider = "GOOGLEPLAYSERVICES";
        service.Init();
        // Discards Init's output so the check below sees only the calls that follow.
        Output();

        // Every call on the uninitialised service is dropped: nothing reaches NativeAPI, and score
        // and rank read 0.
        service.LeaderBoardsSubmitScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE, 50);
        service.AchievementsIncrement(EnumConfigs.AchievementCode.INCREMENT, 1);
        service.AchievementsReset();
        service.GameServiceShowUI();
        Assert.False(service.IsInit());
        Assert.Equal(0, service.LeaderBoardsGetCurrentPlayerScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE));
        Assert.Equal(0, service.LeaderBoardsGetCurrentPlayerRank(EnumConfigs.LeaderBoardCode.INTBESTSCORE));
        Assert.DoesNotContain("NativeAPI", Output());

        // With the leaderboard disabled, the achievement provider decides, and the lower-case name
        // is still accepted.
        Config.lblist.listlb[0].enabled = false;
        Config.aclist.serviceprovider = "gamecenter";
        service.Init();
        Assert.True(service.IsInit());
    }

    [Fact]
    public void ShowingTheServiceFallsBackToAchievementsThenToTheMaintenanceMessage()
    {
        // An enabled first leaderboard opens the leaderboards screen; disabling it falls back to
        // achievements, and disabling both shows a maintenance message.
        NativeAPI.Instance.GameServiceShowUI();
        Assert.Contains("Game service: leaderboards screen", Output());

        Config.lblist.listlb[0].enabled = false;
        NativeAPI.Instance.GameServiceShowUI();
        Assert.Contains("Game service: achievements screen", Output());

        Config.aclist.listac[0].enabled = false;
        NativeAPI.Instance.GameServiceShowUI();
        // The message is printed when shown; pressing OK closes it so it does not stay open into
        // later tests.
        MobileNativeMessage.PressOk();
        Assert.Contains("Device: message shown: Sorry, Game Service in maintanance at this time - Come back later", Output());
    }

    [Fact]
    public void ScoresOfZeroAreNotSentAndShortReportedScoresAreResubmittedAtMostThreeTimes()
    {
        // A zero score is not sent at all.
        NativeAPI.Instance.LeaderBoardsSubmitScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE, 0);
        Assert.DoesNotContain("Game service: score", Output());

        // The manager drops this many submissions and each loss is resubmitted: 2 losses then a
        // success give 2 lost lines and 1 submitted line.
        UM_GameServiceManager.Instance.SubmissionsToLose = 2;
        NativeAPI.Instance.LeaderBoardsSubmitScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE, 50);
        string printed = Output();
        Assert.Equal(2, Count(printed, " lost"));
        Assert.Equal(1, Count(printed, "Game service: score 50 submitted"));

        // With 10 to lose, the first attempt and three resubmissions are all lost (4 lines), a 408
        // failure is logged, and the stored score stays 50.
        UM_GameServiceManager.Instance.SubmissionsToLose = 10;
        NativeAPI.Instance.LeaderBoardsSubmitScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE, 80);
        printed = Output();
        Assert.Equal(4, Count(printed, "Game service: score 80 for " + LeaderboardId + " lost"));
        Assert.Contains("NativeAPI Score submission failed: 408", printed);
        Assert.Equal(50, NativeAPI.Instance.LeaderBoardsGetCurrentPlayerScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE));

        // One loss followed by a successful resubmission stores 80.
        UM_GameServiceManager.Instance.SubmissionsToLose = 1;
        NativeAPI.Instance.LeaderBoardsSubmitScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE, 80);
        Assert.Equal(80, NativeAPI.Instance.LeaderBoardsGetCurrentPlayerScore(EnumConfigs.LeaderBoardCode.INTBESTSCORE));
    }

    [Fact]
    public void AchievementStepsBecomeAPercentOfTotalStepsUnlockSetsAllAndNoPercentIsDropped()
    {
        // Total steps is held as text in the config and turned into a number; steps add up, and 2
        // + 2 = 4 of 8 gives 50 percent.
        Config.aclist.listac[0].totalsteps = "8";

        NativeAPI.Instance.AchievementsIncrement(EnumConfigs.AchievementCode.INCREMENT, 2);
        NativeAPI.Instance.AchievementsIncrement(EnumConfigs.AchievementCode.INCREMENT, 2);
        Assert.Equal(50, UM_GameServiceManager.Instance.GetAchievementProgress(AchievementId));

        // Zero steps and a negative percent are ignored, leaving 50.
        NativeAPI.Instance.AchievementsIncrement(EnumConfigs.AchievementCode.INCREMENT, 0);
        NativeAPI.Instance.AchievementsSetPercent(EnumConfigs.AchievementCode.INCREMENT, -5f);
        Assert.Equal(50, UM_GameServiceManager.Instance.GetAchievementProgress(AchievementId));

        // Setting a percent replaces the progress, even when it lowers it from 50 to 20.
        NativeAPI.Instance.AchievementsSetPercent(EnumConfigs.AchievementCode.INCREMENT, 20f);
        Assert.Equal(20, UM_GameServiceManager.Instance.GetAchievementProgress(AchievementId));

        // Unlock sets progress to the full 100.
        NativeAPI.Instance.AchievementsUnlock(EnumConfigs.AchievementCode.INCREMENT);
        Assert.Equal(100, UM_GameServiceManager.Instance.GetAchievementProgress(AchievementId));
    }

    [Fact]
    public void TheServiceIconIsTheLeaderboardProvidersThenTheAchievementProvidersThenEachApisDefault()
    {
        // The enabled leaderboard's provider decides, so the achievement provider has no effect
        // here and both APIs give the service icon.
        Config.aclist.serviceprovider = "GAMECENTER";
        Assert.Equal("NDTgameServiceIcon", GameServiceAPI.Instance.GetGameServiceSprite().name);
        Assert.Equal("NDTgameServiceIcon", NativeAPI.Instance.GetGameServiceSprite().name);

        // With the leaderboard disabled, the achievement provider gamecenter gives the kit icon.
        Config.lblist.listlb[0].enabled = false;
        Config.aclist.serviceprovider = "gamecenter";
        Assert.Equal("NDTgameKitIcon", GameServiceAPI.Instance.GetGameServiceSprite().name);

        // An unrecognised provider falls back to each API's own default, which differs: the facade
        // gives the service icon and NativeAPI the kit icon.
        Config.aclist.serviceprovider = "NONE";
        Assert.Equal("NDTgameServiceIcon", GameServiceAPI.Instance.GetGameServiceSprite().name);
        Assert.Equal("NDTgameKitIcon", NativeAPI.Instance.GetGameServiceSprite().name);
    }

    [Fact]
    public void BannersAndInterstitialsRunOnTheConfiguredUnits()
    {
        // Creating through AdAPI loads the config's Android banner unit and puts the banner on
        // screen.
        AdAPI.Instance.CreateAdBanner(TextAnchor.LowerCenter);
        Assert.Matches("AdMob: banner \\d+ loaded, unit ca-app-pub-0000000000000000/1111111111", Output());
        Assert.True(NativeAPI.Instance.IsBannerLoaded());
        Assert.True(NativeAPI.Instance.IsBannerOnScreen());

        NativeAPI.Instance.HideBanner();
        Assert.False(NativeAPI.Instance.IsBannerOnScreen());
        NativeAPI.Instance.ShowBanner();
        NativeAPI.Instance.RefreshBanner();
        // The pattern spans newlines, so it also requires "shown" to come before "refreshed".
        Assert.Matches("shown at LowerCenter(.|\n)*refreshed", Output());
        NativeAPI.Instance.DestroyBanner();
        Assert.Contains("destroyed", Output());

        // One call both loads and shows the interstitial.
        NativeAPI.Instance.StartInterstitialAd();
        Assert.Contains("AdMob: interstitial shown", Output());

        // On iPhone the config's iOS unit is used, and the pattern requires the load to come
        // before the show.
        Application.platform = RuntimePlatform.IPhonePlayer;
        NativeAPI.Instance.LoadInterstitialAd();
        NativeAPI.Instance.ShowInterstitialAd();
        Assert.Matches("unit ca-app-pub-0000000000000000/4444444444(.|\n)*AdMob: interstitial shown", Output());
    }

    [Fact]
    public void ABannerIsHiddenOnlyWhenOnScreenAndShownOnlyWhenLoadedAndHidden()
    {
        // Discards creation output so the counts cover only hide and show: a second hide is
        // ignored when already hidden and a second show when already on screen.
        NativeAPI.Instance.CreateAdBanner(TextAnchor.UpperLeft);
        Output();
        NativeAPI.Instance.HideBanner();
        NativeAPI.Instance.HideBanner();
        NativeAPI.Instance.ShowBanner();
        NativeAPI.Instance.ShowBanner();
        string printed = Output();
        Assert.Equal(1, Count(printed, "hidden"));
        Assert.Equal(1, Count(printed, "shown at"));

        // An empty Android unit makes the load fail, and a banner that failed to load is neither
        // shown nor hidden.
        Config.ad.adlist[0].androidid = "";
        NativeAPI.Instance.CreateAdBanner(TextAnchor.UpperLeft);
        NativeAPI.Instance.ShowBanner();
        NativeAPI.Instance.HideBanner();
        printed = Output();
        Assert.Contains("failed to load", printed);
        Assert.DoesNotContain("shown", printed);
        Assert.DoesNotContain("hidden", printed);

        Application.platform = RuntimePlatform.IPhonePlayer;
        // On iPhone, an added enabled IAD banner entry still yields an AdMob banner, and hide then
        // show leaves it on screen.
        Config.ad.adlist.Add(new RemoteConfig.AdType { adprovider = "IAD", adenabled = true, adtype = "BANNER" });
        AdAPI.Instance.CreateAdBanner(TextAnchor.LowerCenter);
        NativeAPI.Instance.HideBanner();
        NativeAPI.Instance.ShowBanner();
        Assert.Contains("AdMob: banner", Output());
        Assert.True(NativeAPI.Instance.IsBannerOnScreen());
    }

    [Fact]
    public void AnInterstitialLoadsOnceAndShowsOnlyWhenLoaded()
    {
        // Shows with nothing loaded and discards the output, so the counts below cover only the
        // following calls.
        NativeAPI.Instance.ShowInterstitialAd();
        Output();

        // A second load is ignored while one is loaded, and the first show uses up the loaded ad,
        // so the second show does nothing: one load, one show.
        NativeAPI.Instance.LoadInterstitialAd();
        NativeAPI.Instance.LoadInterstitialAd();
        NativeAPI.Instance.ShowInterstitialAd();
        NativeAPI.Instance.ShowInterstitialAd();
        string printed = Output();
        Assert.Equal(1, Count(printed, "AdMob: interstitial loaded"));
        Assert.Equal(1, Count(printed, "AdMob: interstitial shown"));

        // Emptying the second entry's Android unit makes the interstitial load fail, and nothing
        // is shown.
        Config.ad.adlist[1].androidid = "";
        NativeAPI.Instance.LoadInterstitialAd();
        NativeAPI.Instance.ShowInterstitialAd();
        printed = Output();
        Assert.Contains("AdMob: interstitial failed to load", printed);
        Assert.DoesNotContain("AdMob: interstitial shown", printed);
    }

    [Fact]
    public void PurchasesWaitForBillingAndTheStoreAnswersUnpaid()
    {
        // With billing marked uninitialised, Purchase returns before reaching the store.
        UM_InAppPurchaseManager.Instance.IsInited = false;
        NativeAPI.Instance.Purchase("remove_ads");
        Assert.DoesNotContain("Billing:", Output());

        // BillingInit connects; with the store unpaid each purchase fails, and restore lists none
        // of them.
        NativeAPI.Instance.BillingInit();
        NativeAPI.Instance.Purchase("gems_100");
        NativeAPI.Instance.Purchase("remove_ads");
        NativeAPI.Instance.RestorePurchases();
        string printed = Output();
        Assert.Contains("OnPurchaseFlowFinishedAction Product gems_100 purchase Failed", printed);
        Assert.Contains("OnPurchaseFlowFinishedAction Product remove_ads purchase Failed", printed);
        Assert.Contains("Billing: connected", printed);
        Assert.Contains("Billing: purchase of remove_ads not paid", printed);
        Assert.DoesNotContain("  remove_ads", printed);

        // A paid purchase shows up in the restored list, indented by two spaces.
        UM_InAppPurchaseManager.Instance.StorePays = true;
        NativeAPI.Instance.Purchase("coins");
        NativeAPI.Instance.RestorePurchases();
        Assert.Contains("  coins", Output());
    }

    [Fact]
    public void IAPRequestsAreOnlyLogged()
    {
        // These calls only log and never reach billing.
        IAPAPI.Instance.MapSku();
        IAPAPI.Instance.PurchaseProduct(EnumConfigs.SkuNameCode.REMOVEADS);
        IAPAPI.Instance.PurchaseSubscription(EnumConfigs.SkuNameCode.REMOVEADS);

        string printed = Output();
        Assert.Contains("[VALDATEC]>IAPAPI MapSku", printed);
        Assert.Contains("[VALDATEC]>IAPAPI PurchaseProduct: REMOVEADS", printed);
        Assert.Contains("[VALDATEC]>IAPAPI PurchaseSubscription: REMOVEADS", printed);
        Assert.DoesNotContain("Billing:", printed);
    }

    [Fact]
    public void AnalyticsTracksTheFirstEnabledEntryOfThePlatform()
    {
        // A disabled iPhone entry comes first and an enabled lower-case one last; the first
        // enabled entry whose platform matches ignoring case wins.
        Config.galist.listga.Insert(0, new RemoteConfig.GA { enabled = false, runtimeplatform = "IPhonePlayer", trackingid = "UA-disabled" });
        Config.galist.listga.Add(new RemoteConfig.GA { enabled = true, runtimeplatform = "iphoneplayer", trackingid = "UA-ios" });
        // Start is private, so reflection reruns the tracking setup after each platform change.
        MethodInfo start = typeof(NativeAPI).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic);

        Application.platform = RuntimePlatform.IPhonePlayer;
        start.Invoke(NativeAPI.Instance, null);
        Assert.Equal("UA-ios", GoogleAnalytics.TrackingId);

        Application.platform = RuntimePlatform.Android;
        // On Android the file's own entry is used, unaffected by the added iPhone entries.
        start.Invoke(NativeAPI.Instance, null);
        Assert.Equal("UA-00000000-1", GoogleAnalytics.TrackingId);
    }

    [Fact]
    public void TheTestSceneButtonPostsTheTypedScoreAndReadsItBack()
    {
        // The score is read from the text at this exact path, so the hierarchy must match it.
        Put<Text>("/Canvas/ScrollsPanel/ListPanel/Grids/InputField/Text").text = "345";

        // Posting uses a fixed leaderboard id rather than the fixture's generated one and reports
        // through a notification; reading back prints whatever number is stored.
        NativeAPI.Instance.TestPostScoreToLB();
        NativeAPI.Instance.TestGetScoreLB();

        string printed = Output();
        Assert.Contains("Game service: score 345 submitted to com.valdatec.games.testnative.lb.intbestscore", printed);
        Assert.Contains("Device: notification: TestPostScoreToLB - 345", printed);
        Assert.Matches("Device: notification: TestGetScoreLB - \\d+", printed);
    }
}
