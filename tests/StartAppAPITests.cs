/*
 * Tests the StartApp ad wrapper on top of KitTest by making calls and asserting on the log text
 * that Output() returns. The tests cover startup with a preloaded interstitial, the banner retry
 * limit, and how often interstitials appear under several stagetoshowad settings for both
 * NativeAPI and StartAppAPI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VALDATEC.Native;
using VALDATEC.StartApp;
using Xunit;

public class StartAppAPITests : KitTest
{
    [Fact]
    public void StartAppStartsWithAnInterstitialAndServesBannersAndAds()
    {
        StartAppInit init = Put<StartAppInit>("StartAppInit");
        // Placing StartAppInit must log SDK start and then an interstitial load, with anything in
        // between.
        Assert.Matches("StartApp: SDK started\\s+.*\\s+StartApp: interstitial loaded", Output());

        StartAppAPI.Instance.ShowBanner();
        init.TestShowBannerLowerCenter();
        init.TestHideBanner();
        init.TestLoadInterstitialAd();
        init.TestShowInterstitialAd();
        StartAppAPI.Instance.ShowSplashAd();
        StartAppAPI.Instance.DisabledReturnAd();

        string printed = Output();
        Assert.Contains("StartApp: AUTOMATIC banner shown at BOTTOM", printed);
        Assert.Contains("StartApp: banner removed from BOTTOM", printed);
        Assert.Contains("StartApp: interstitial shown", printed);
        Assert.Contains("StartApp: splash ad shown", printed);
        Assert.Contains("StartApp: return ads disabled", printed);
    }

    [Fact]
    public void BannerAttemptsStopAtTheLimitUntilShowBannerResetsThem()
    {
        // Kept alive: destroying any StartAppAPI ends the singleton for good.
        StartAppAPI fresh = new GameObject("StartAppAPI under test").AddComponent<StartAppAPI>();
        fresh.CreateBannerAd(TextAnchor.LowerLeft);
        fresh.CreateBannerAd(TextAnchor.UpperCenter);
        fresh.CreateBannerAd(TextAnchor.LowerCenter);
        // The fresh instance shows a banner for each of its three attempts.
        Assert.Equal(3, Count(Output(), "StartApp: AUTOMATIC banner shown"));

        StartAppAPI.Instance.ShowBanner();
        for (int i = 0; i < 3; i++)
        {
            StartAppAPI.Instance.CreateBannerAd(TextAnchor.UpperCenter);
        }
        string printed = Output();
        // The count stays at three, and the log reaches currentTry:4, so these attempts over the
        // limit are refused.
        Assert.Equal(3, Count(printed, "StartApp: AUTOMATIC banner shown"));
        Assert.Contains("StartAppAPI CreateBannerAd currentTry:4", printed);

        // A second ShowBanner resets the attempts, so the TOP banner from the last UpperCenter
        // request appears.
        StartAppAPI.Instance.ShowBanner();
        Assert.Contains("StartApp: AUTOMATIC banner shown at TOP", Output());
    }

    [Fact]
    public void InterstitialsShowOnEveryNthStageWithThreeWhenTheSettingIsNoPositiveNumber()
    {
        foreach (string setting in new[] { "2", "", "ads", "0" })
        {
            Config.setting.stagetoshowad = setting;
            // Only "2" is a positive number; empty, non-numeric and zero all fall back to every
            // third stage.
            int n = setting == "2" ? 2 : 3;
            NativeAPI.Instance.LoadInterstitialAd();
            // 2n calls leave room for exactly two shows n apart; for n=3, that is six calls.
            Assert.Equal(n, GapBetweenShows(2 * n, NativeAPI.Instance.LoadAndShowInterstitialAd, "AdMob: interstitial shown"));
            Assert.Equal(n, GapBetweenShows(2 * n, StartAppAPI.Instance.LoadAndShowInterstitialAd, "StartApp: interstitial shown"));
        }
    }

    /// <summary>
    /// Calls the stage end the given number of times; two of the calls must show an ad.
    /// </summary>
    int GapBetweenShows(int calls, Action endStage, string shown)
    {
        // This result is discarded, so each later read holds only what the stage end just printed.
        Output();
        List<int> shows = new List<int>();
        for (int call = 0; call < calls; call++)
        {
            endStage();
            if (Output().Contains(shown)) { shows.Add(call); }
        }
        Assert.Equal(2, shows.Count);
        // Shows at calls 1 and 4 give a gap of 3.
        return shows[1] - shows[0];
    }
}
