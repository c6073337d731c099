// Stand-in for the mobile native plugin's ads (AdMob through GoogleMobileAd, iAd through
// iAdBannerController, and UM_AdManager between them and the kit): no ad service, only the calls that
// NativeAPI makes. Banners and interstitials are kept in memory and what the device would show is
// printed; an interstitial is shown, then dismissed by the user at once.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ad calls are answered in memory: AdNetwork holds each network's banners by id and one loaded
/// interstitial, AdMob and iAd derive from it and raise their own events, and UM_AdManager passes
/// on AdMob's interstitial events only after GoogleMobileAdInterstitialSubscribe. Banner ids come
/// from one static counter shared by both networks, so the first banner made is 1 and AdMob and iAd
/// never hand out the same id. AdMob takes the unit id set for Application.platform, so on any
/// other platform, such as LinuxPlayer, its banners and interstitials fail to load, while iAd
/// passes its own name as the unit id.
/// </summary>
public enum GADBannerSize { SMART_BANNER }

public class AdBanner
{
    readonly string network;
    readonly TextAnchor anchor;

    public int id { get; private set; }
    public bool IsLoaded { get; private set; }
    public bool IsOnScreen { get; private set; }

    /// <summary>
    /// A banner loads when it has a unit id and is then shown at its anchor.
    /// </summary>
    internal AdBanner(string network, int id, TextAnchor anchor, string unitId)
    {
        this.network = network;
        this.id = id;
        this.anchor = anchor;
        IsLoaded = !string.IsNullOrEmpty(unitId);
        if (!IsLoaded)
        {
            Console.WriteLine(network + ": banner " + id + " failed to load: no unit id");
            return;
        }
        Console.WriteLine(network + ": banner " + id + " loaded, unit " + unitId);
        Show();
    }

    public void Show()
    {
        if (!IsLoaded) { return; }
        IsOnScreen = true;
        Console.WriteLine(network + ": banner " + id + " shown at " + anchor);
    }

    public void Hide()
    {
        IsOnScreen = false;
        Console.WriteLine(network + ": banner " + id + " hidden");
    }

    public void Refresh()
    {
        if (IsLoaded) { Console.WriteLine(network + ": banner " + id + " refreshed"); }
    }
}

/// <summary>
/// What AdMob and iAd share: the banners by id and one interstitial.
/// </summary>
public abstract class AdNetwork
{
    static int lastBannerId;
    readonly Dictionary<int, AdBanner> banners = new Dictionary<int, AdBanner>();
    bool interstitialLoaded;

    protected abstract string Name { get; }

    protected abstract void InterstitialLoaded();

    protected abstract void InterstitialFailed();

    protected abstract void InterstitialClosed();

    protected AdBanner CreateBanner(TextAnchor anchor, string unitId)
    {
        AdBanner banner = new AdBanner(Name, ++lastBannerId, anchor, unitId);
        banners[banner.id] = banner;
        return banner;
    }

    public AdBanner GetBanner(int id)
    {
        AdBanner banner;
        return banners.TryGetValue(id, out banner) ? banner : null;
    }

    public void DestroyBanner(int id)
    {
        if (banners.Remove(id)) { Console.WriteLine(Name + ": banner " + id + " destroyed"); }
    }

    protected void LoadInterstitial(string unitId)
    {
        if (string.IsNullOrEmpty(unitId))
        {
            Console.WriteLine(Name + ": interstitial failed to load: no unit id");
            InterstitialFailed();
            return;
        }
        interstitialLoaded = true;
        Console.WriteLine(Name + ": interstitial loaded, unit " + unitId);
        InterstitialLoaded();
    }

    protected void ShowInterstitial()
    {
        if (!interstitialLoaded) { return; }
        interstitialLoaded = false;
        Console.WriteLine(Name + ": interstitial shown");
        Console.WriteLine(Name + ": interstitial dismissed by the user");
        InterstitialClosed();
    }

    /// <summary>
    /// Loads an interstitial and shows it as soon as it is loaded.
    /// </summary>
    protected void StartInterstitial(string unitId)
    {
        LoadInterstitial(unitId);
        ShowInterstitial();
    }
}

public static class GoogleMobileAd
{
    public static Action OnInterstitialLoaded = delegate { };
    public static Action OnInterstitialFailedLoading = delegate { };
    public static Action OnInterstitialClosed = delegate { };

    static readonly AdMob network = new AdMob();
    static string[] bannerUnitIds = new string[3];
    static string[] interstitialUnitIds = new string[3];

    class AdMob : AdNetwork
    {
        protected override string Name { get { return "AdMob"; } }
        protected override void InterstitialLoaded() { OnInterstitialLoaded(); }
        protected override void InterstitialFailed() { OnInterstitialFailedLoading(); }
        protected override void InterstitialClosed() { OnInterstitialClosed(); }
        internal AdBanner Create(TextAnchor anchor) { return CreateBanner(anchor, ForPlatform(bannerUnitIds)); }
        internal void Load() { LoadInterstitial(ForPlatform(interstitialUnitIds)); }
        internal void Show() { ShowInterstitial(); }
        internal void Start() { StartInterstitial(ForPlatform(interstitialUnitIds)); }
    }

    /// <summary>
    /// The unit ids are given for Android, iOS and Windows Phone; the current platform's is used.
    /// </summary>
    static string ForPlatform(string[] unitIds)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android: return unitIds[0];
            case RuntimePlatform.IPhonePlayer: return unitIds[1];
            case RuntimePlatform.WP8Player: return unitIds[2];
            default: return null;
        }
    }

    public static void Init() { Console.WriteLine("AdMob: started"); }

    public static void SetBannersUnitID(string android, string ios, string wp)
    {
        bannerUnitIds = new[] { android, ios, wp };
    }

    public static void SetInterstisialsUnitID(string android, string ios, string wp)
    {
        interstitialUnitIds = new[] { android, ios, wp };
    }

    public static AdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) { return network.Create(anchor); }

    public static AdBanner GetBanner(int id) { return network.GetBanner(id); }

    public static void DestroyBanner(int id) { network.DestroyBanner(id); }

    public static void LoadInterstitialAd() { network.Load(); }

    public static void ShowInterstitialAd() { network.Show(); }

    public static void StartInterstitialAd() { network.Start(); }
}

/// <summary>
/// iAd needs no unit id: its banners and interstitials always load.
/// </summary>
public class iAdBannerController : AdNetwork
{
    public static Action InterstitialAdDidLoadAction = delegate { };
    public static Action InterstitialDidFailWithErrorAction = delegate { };
    public static Action InterstitialAdDidFinishAction = delegate { };

    public static iAdBannerController Instance { get; } = new iAdBannerController();

    protected override string Name { get { return "iAd"; } }
    protected override void InterstitialLoaded() { InterstitialAdDidLoadAction(); }
    protected override void InterstitialFailed() { InterstitialDidFailWithErrorAction(); }
    protected override void InterstitialClosed() { InterstitialAdDidFinishAction(); }

    public AdBanner CreateAdBanner(TextAnchor anchor) { return CreateBanner(anchor, Name); }

    public void LoadInterstitialAd() { LoadInterstitial(Name); }

    public void ShowInterstitialAd() { ShowInterstitial(); }

    public void StartInterstitialAd() { StartInterstitial(Name); }
}

/// <summary>
/// Hands the ad networks' interstitial events on to the kit.
/// </summary>
public static class UM_AdManager
{
    public static bool _IsInited;

    public static Action OnInterstitialLoaded = delegate { };
    public static Action OnInterstitialLoadFail = delegate { };
    public static Action OnInterstitialClosed = delegate { };

    public static void ResetActions()
    {
        OnInterstitialLoaded = delegate { };
        OnInterstitialLoadFail = delegate { };
        OnInterstitialClosed = delegate { };
    }

    public static void GoogleMobileAdInterstitialSubscribe()
    {
        GoogleMobileAd.OnInterstitialLoaded += InterstitialLoadedHandler;
        GoogleMobileAd.OnInterstitialFailedLoading += InterstitialLoadFailHandler;
        GoogleMobileAd.OnInterstitialClosed += InterstitialClosedHandler;
    }

    public static void InterstitialLoadedHandler() { OnInterstitialLoaded(); }

    public static void InterstitialLoadFailHandler() { OnInterstitialLoadFail(); }

    public static void InterstitialClosedHandler() { OnInterstitialClosed(); }
}
