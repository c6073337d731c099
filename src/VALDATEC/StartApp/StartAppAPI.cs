/*
 * Singleton that drives the StartApp ad wrapper. Init calls the wrapper's init and preloads an
 * interstitial, logging errors instead of throwing them. CreateBannerAd maps a TextAnchor to a top
 * or bottom banner, stores the anchor and position, and counts attempts. ShowBanner resets that
 * count and rebuilds the banner at the stored anchor, and HideBanner removes it at the stored
 * position. LoadAndShowInterstitialAd is called once per stage and shows an interstitial every Nth
 * call, with N taken from remote config; on the other calls it only preloads one.
 */
using UnityEngine;
using System;
using VALDATEC;
using UnityEngine.UI;
using StartAppWrapperiOS;
using StartApp;
using VALDATEC.StartApp;

namespace VALDATEC.StartApp
{
    public class StartAppAPI : VALDATECSingleton<StartAppAPI>
    {
        /// <summary>
        /// String set as the banner properties' delegate name, joined from configured root, plugin
        /// and object names with dots.
        /// </summary>
        string STARTAPPGO = PluginConfigs.VALDATEC_GO_ROOT + PluginConfigs.VALDATEC_ROOT + PluginConfigs.DOT +
            PluginConfigs.STARTAPP_PLUGIN_NAME + PluginConfigs.DOT +
            PluginConfigs.STARTAPP_GAMEOBJECT_API_NAME;

    	private bool isBannerLoaded;
        private TextAnchor currentAnchor;

    	private BannerPosition currentIOSBannerPosition;
    	
    	/// <summary>
    	/// Position from the latest CreateBannerAd; HideBanner removes at this position, and
    	/// anchors outside the upper and lower rows reuse it.
    	/// </summary>
    	private StartAppWrapper.BannerPosition currentAndroidBannerPosition;

        /// <summary>
        /// Stage counter for LoadAndShowInterstitialAd, starting at 1 so that with rate 3 the third
        /// call is the first to show an ad.
        /// </summary>
        private int currentEndStage = 1;

        /// <summary>
        /// Counts banner attempts. It is raised before every try, and once it reaches MAX_TRY no
        /// banner is added. It starts at 0, where ShowBanner resets it, so three tries pass.
        /// </summary>
        private int currentTryBanner = 0;
        private int MAX_TRY = 4;

    	public StartAppAPI() {
    	}

        public void Init()
        {
            DebugAPI.Instance.Log("StartAppAPI Init");
            // Wrapper exceptions are logged here, so a failed setup does not stop the calling
            // Awake.
            try
            {
                StartInit();
            }
            catch (Exception e)
            {
                DebugAPI.Instance.LogError(e.Message);
            }
        }
        public void StartInit()
        {
            StartAppWrapper.init();
            // An interstitial is requested right after init, so one is loading before the first
            // show.
            LoadInterstitialAd();
        }

        public void SetStartAppOrientation(ScreenOrientation screenOrientation)
        {
            
        }

        public void CreateBannerAd(TextAnchor textAnchor)
        {
            // The anchor is stored before the retry check, so ShowBanner reuses it even when this
            // call is refused.
            this.currentAnchor = textAnchor;
            currentTryBanner++;
            if(currentTryBanner >= MAX_TRY)
            {
                DebugAPI.Instance.Log("StartAppAPI CreateBannerAd currentTry:" + currentTryBanner);
                return;
            }
            try
            {
                STABannerProperties properties = new STABannerProperties();
                properties.delegateName = STARTAPPGO;

                DebugAPI.Instance.Log("StartAppAPI CreateBannerAd textAnchor." + textAnchor);
                // Lower anchors map to BOTTOM and upper anchors to TOP. Middle anchors take the
                // default branch, which reuses the previous position, or the field's default if no
                // banner was created yet.
                switch (textAnchor)
                {
                    case TextAnchor.LowerCenter:
                    case TextAnchor.LowerLeft:
                    case TextAnchor.LowerRight:
                        currentAndroidBannerPosition = StartAppWrapper.BannerPosition.BOTTOM;
                        StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, currentAndroidBannerPosition);
                        break;
                    case TextAnchor.UpperCenter:
                    case TextAnchor.UpperLeft:
                    case TextAnchor.UpperRight:
                        currentAndroidBannerPosition = StartAppWrapper.BannerPosition.TOP;
                        StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, currentAndroidBannerPosition);
                        break;
                    default:
                        StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, currentAndroidBannerPosition);
                        break;
                }
            }
            catch (Exception e) { DebugAPI.Instance.LogError(e.Message); }
        }

        public void ShowBanner()
        {
            currentTryBanner = 0;
            // Before any CreateBannerAd the stored anchor is TextAnchor's default, UpperLeft,
            // which maps to TOP.
            CreateBannerAd(currentAnchor);
        }

        public void HideBanner()
        {
            DebugAPI.Instance.Log("StartAppAPI HideBanner ");
            // Passes the position stored by the latest CreateBannerAd call.
            StartAppWrapper.removeBanner(currentAndroidBannerPosition);
        }

        public void LoadAndShowInterstitialAd()
        {
            DebugAPI.Instance.Log("StartAppAPI LoadAndShowInterstitialAd");
            // The fallback rate of 3 holds when the remote setting is empty, zero or negative, or
            // fails to load or parse; a failure is logged.
            int rateStage = 3;
            try
            {
                string stageToShowAd = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig().getSetting().getStageToShowAd();
                if (!StringAPI.Instance.isEmpty(stageToShowAd) && int.Parse(stageToShowAd) > 0)
                {
                    rateStage = int.Parse(stageToShowAd);
                }
            }
            catch (System.Exception e)
            {
                DebugAPI.Instance.LogError(e.Message);
            }
            try
            {
                // Example: with rate 2, stages 2, 4 and 6 show an ad and stages 1, 3 and 5 only
                // request one.
                if (currentEndStage % rateStage == 0)
                {
                    ShowInterstitialAd();
                }
                else
                {
                    LoadInterstitialAd();
                }
            }
            catch (System.Exception e)
            {
                DebugAPI.Instance.LogError(e.Message);
            }
            // The counter advances even when showing or loading threw, so a failed stage still
            // counts.
            currentEndStage++;
        }

        /// <summary>
        /// Has no try/catch, so wrapper exceptions reach the caller; LoadAndShowInterstitialAd
        /// catches them.
        /// </summary>
        public void ShowInterstitialAd()
        {
            DebugAPI.Instance.Log("StartAppAPI ShowInterstitialAd ");
            StartAppWrapper.showAd();
            // The next interstitial is requested right after showing, so one is loading for the
            // following show.
            StartAppWrapper.loadAd();
        }

        public void LoadInterstitialAd()
        {
            DebugAPI.Instance.Log("StartAppAPI LoadInterstitialAd ");
            try
            {
                StartAppWrapper.loadAd();
            }
            catch (Exception e)
            {
                DebugAPI.Instance.LogError(e.Message);
            }
        }

        public void ShowSplashAd()
        {
            DebugAPI.Instance.Log("StartAppAPI ShowSplashAd ");
            // Like HideBanner, this has no try/catch, so wrapper exceptions propagate.
            StartAppWrapper.showSplash();
        }

        public void DisabledReturnAd()
        {
            DebugAPI.Instance.Log("StartAppAPI DisabledReturnAd ");
            // Also has no try/catch; wrapper exceptions reach the caller.
            StartAppWrapper.disableReturnAds();
        }

        private void didLoadAd()
        {

        }

        private void failedLoadAd(string Error)
        {

        }

        private void didShowAd()
        {
        }

        private void failedShowAd(string Error)
        {
        }

        private void didCloseAd()
        {
        }

        private void didClickAd()
        {
        }

        private void didDisplayBannerAd()
        {
        }

        private void failedLoadBannerAd(string Error)
        {
        }

        private void didClickBannerAd()
        {
        }

#region internal callbacks

        void Awake()
        {
        }

        // Use this for initialization
        void Start()
        {
           
        }

        // Update is called once per frame
        void Update()
        {
        }
#endregion
    }
}
