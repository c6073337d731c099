/*
 * Unity component that initializes the StartApp API on Awake and exposes public test methods that
 * place a banner at the bottom or top, hide it, and load or show an interstitial.
 */
using UnityEngine;
using VALDATEC.StartApp;

public class StartAppInit : MonoBehaviour
{
	private void Awake()
	{
		StartAppAPI.Instance.Init();
	}
    /// <summary>
    /// Each banner test call counts toward the StartAppAPI retry limit, so a fourth press is only
    /// logged unless ShowBanner resets the count.
    /// </summary>
    public void TestShowBannerLowerCenter()
    {
        StartAppAPI.Instance.CreateBannerAd(UnityEngine.TextAnchor.LowerCenter);
    }
    public void TestShowBannerUpperCenter()
    {
        StartAppAPI.Instance.CreateBannerAd(UnityEngine.TextAnchor.UpperCenter);
    }
	public void TestHideBanner()
	{
	    StartAppAPI.Instance.HideBanner();
	}
	public void TestLoadInterstitialAd()
	{
	    StartAppAPI.Instance.LoadInterstitialAd();
	}
	public void TestShowInterstitialAd()
	{
	    StartAppAPI.Instance.ShowInterstitialAd();
	}
}
