/*
 * Wraps the game's platform services behind one singleton MonoBehaviour: ads, leaderboards,
 * achievements, in-app purchases, analytics tracking, native dialogs, preloaders and sharing. Most
 * service calls first read GameAPI's remote config and act only on enabled entries. They match
 * provider, ad type and keys against EnumConfigs names ignoring case, and branch on
 * Application.platform. Awake wires purchase events, initializes ads and connects the game
 * service, and Start sets the analytics tracking id. Interstitial state lives in
 * interstitialLoaded, which self-removing event handlers keep current, and every banner wrapper
 * addresses the banner whose id the last CreateAdBanner stored in bannerUId. Leaderboard
 * submissions are remembered per uid, so the submit callback can resend a score the service still
 * reports lower.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
namespace VALDATEC.Native {
	public class NativeAPI : VALDATECSingleton<NativeAPI> {
        
        private static System.Action<EnumConfigs.DialogResultCode> dialogCloseDelegate;
        private static System.Action messageCloseDelegate;

        /// <summary>
        /// Callers subscribe here to receive the YES or NO choice from a dialog opened by
        /// ShowMobileNativeDialog or TestShowMobileNativeDialog. It starts as an empty lambda, so
        /// OnDialogClose can invoke it even when nobody has subscribed.
        /// </summary>
        public System.Action<EnumConfigs.DialogResultCode> OnDialogComplete = (EnumConfigs.DialogResultCode result) => {};
        /// <summary>
        /// Raised by OnMessageClose when a message opened by ShowMobileNativeMessage is dismissed.
        /// Like OnDialogComplete, it starts as an empty lambda, so invoking it needs no null check.
        /// </summary>
        public System.Action OnMessageComplete = () => {};
        
        /// <summary>
        /// Only AdInit sets this. UpdateAdMobIDsInRuntime runs AdInit first whenever it is still
        /// false, so unit IDs are pushed only after the ad manager has been initialized at least
        /// once by this instance.
        /// </summary>
        private bool isInitAd;
        /// <summary>
        /// True from an interstitial loaded event until the next close or load-fail event. While it
        /// is true, LoadInterstitialAd sends no new request. ShowInterstitialAd calls the library
        /// only while it is true.
        /// </summary>
        private bool interstitialLoaded;

        /// <summary>
        /// Raised by one after every LoadAndShowInterstitialAd call, whether that call showed an ad
        /// or only loaded one.
        /// </summary>
        private int currentEndStage = 1; // start on 1 and can only show ad on 3,6,9 which are 3N(N >= 1)
        /// <summary>
        /// Interval used by LoadAndShowInterstitialAd when the remote stage setting is empty, not a
        /// positive integer, or fails to parse.
        /// </summary>
        private const int DEFAULT_N = 3;

        /// <summary>
        /// Id returned by the last CreateAdBanner. It is 0 until a banner is created, and also when
        /// no enabled banner entry fits the platform. Refresh, destroy, hide, show and the state
        /// queries all address the banner by this value.
        /// </summary>
        private int bannerUId = 0;

        /// <summary>
        /// Upper bound on resubmissions in HandleActionScoreSubmitted. With 3, a score the service
        /// keeps reporting as lower is sent again at most three times in a row before the counter
        /// resets.
        /// </summary>
        private const int MAX_TRY = 3;
        /// <summary>
        /// Last score submitted per leaderboard uid, written by UMLeaderBoardsSubmitScore just
        /// before each submit. A later submit to the same uid replaces the stored value, even with
        /// a lower score.
        /// </summary>
        private Dictionary<string, long> LB_UID_SCORES = new Dictionary<string,long>();
        private int currentTry;
        
        public NativeAPI () {
        }

        public void Init () {
        }

		/// <summary>
		/// Each step below reads GameAPI's remote config, so that config must already be available
		/// when this object wakes. The purchase handlers attached here stay for the object's
		/// lifetime, unlike the one-shot handler BillingInit adds.
		/// </summary>
		void Awake () {
            UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
            UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
        
            AdInit();

            GameServiceInit();
		}

        // Use this for initialization
		void Start () {
            // Analytics setup runs in Start, after the Awake methods of the scene's active objects
            // have run.
            GAInit();
		}
		
		// Update is called once per frame
		void Update () {
		}

        /// <summary>
        /// Passes the given URL straight to the Android native utility's rating-page call. Nothing
        /// else is done with it.
        /// </summary>
        public void OpenUrl(string url) {
            DebugAPI.Instance.Log("NativeAPI OpenUrl("+url+")");
            AndroidNativeUtility.OpenAppRatingPage(url);
        }
        
        /// <summary>
        /// Logs, then forwards title and message to the native preloader. HidePreloader is the
        /// matching call that removes it.
        /// </summary>
        public void ShowPreloader(string title, string message) {
            DebugAPI.Instance.Log("NativeAPI ShowPreloader title:"+title+", message:"+message);
            MNP.ShowPreloader(title, message);
        }
        
        public void HidePreloader() {
            DebugAPI.Instance.Log("NativeAPI HidePreloader");
            MNP.HidePreloader();
        }

        /// <summary>
        /// The dialog is created here, and its OnComplete is routed to OnDialogClose. OnDialogClose
        /// converts the result to EnumConfigs.DialogResultCode and raises OnDialogComplete. No
        /// reference to the dialog is kept.
        /// </summary>
        public void ShowMobileNativeDialog(String title, String message) {
            DebugAPI.Instance.Log("NativeAPI ShowMobileNativeDialog title:"+title+", message:"+message);
        
            MobileNativeDialog dialog = new MobileNativeDialog(title, message);
            dialog.OnComplete += OnDialogClose;
        }
        
        /// <summary>
        /// As with dialogs, the message object is not kept. Its dismissal reaches callers only
        /// through OnMessageClose and then OnMessageComplete.
        /// </summary>
        public void ShowMobileNativeMessage(String title, String message) {
            DebugAPI.Instance.Log("NativeAPI ShowMobileNativeMessage title:"+title+", message:"+message);
        
            MobileNativeMessage msg = new MobileNativeMessage(title, message);
            msg.OnComplete += OnMessageClose;
        }
        
        /// <summary>
        /// Unlike the dialog and message calls, the notification popup reports nothing back to this
        /// class.
        /// </summary>
        public void ShowNotificationPopups(String title, String message) {
            DebugAPI.Instance.Log("NativeAPI ShowNotificationPopups title:"+title+", message:"+message);
            UM_NotificationController.Instance.ShowNotificationPoup(title, message);
        }

        public void NativeShare(string title, string message) {
            DebugAPI.Instance.Log("NativeAPI NativeShare title:"+title+", message:"+message);
            UM_ShareUtility.ShareMedia (title, message);
        }
        
        /// <summary>
        /// The screenshot share runs as a coroutine because pixels can be read only after the frame
        /// has rendered. This method returns before the capture and share happen.
        /// </summary>
        public void NativeShareScreenshot(string title, string message) {
            DebugAPI.Instance.Log("NativeAPI NativeShareScreenshot title:"+title+", message:"+message);

            StartCoroutine(NativeShareScreenshotCoroutine(title,message));
        }
        
        public void TwitterShare(string title, Texture2D tex) {
            DebugAPI.Instance.Log("NativeAPI TwitterShare title:"+title);
            UM_ShareUtility.TwitterShare (title, tex);
        }
        
        /// <summary>
        /// Same deferred full-screen capture as NativeShareScreenshot, but the texture goes to
        /// UM_ShareUtility.TwitterShare with a title and no message.
        /// </summary>
        public void TwitterShareScreenshot(string title) {
            DebugAPI.Instance.Log("NativeAPI TwitterShareScreenshot title:"+title);
                   
            StartCoroutine(TwitterShareScreenshotCoroutine(title));
        }
        
        public void FacebookShare(string title, Texture2D tex) {
            DebugAPI.Instance.Log("NativeAPI FacebookShare title:"+title);
            UM_ShareUtility.FacebookShare (title, tex);
        }
        
        /// <summary>
        /// Same deferred capture again, handed to UM_ShareUtility.FacebookShare with only the
        /// title.
        /// </summary>
        public void FacebookShareScreenshot(string title) {
            DebugAPI.Instance.Log("NativeAPI FacebookShareScreenshot title:"+title);
            
            StartCoroutine(FacebookShareScreenshotCoroutine(title));
        }
        
        #region GameService
        
        /// <summary>
        /// Connects only when the remote config holds at least one leaderboard entry and at least
        /// one achievement entry. Only counts are checked here, not enabled flags. If either list
        /// is missing or empty, the method returns before Connect, so no connection handlers are
        /// attached either.
        /// </summary>
        public void GameServiceInit() {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.LBList lbList = remoteConfig.getLBlist();
            if (lbList == null || lbList.getListlb().Count <= 0) {
                DebugAPI.Instance.Log("NativeAPI GameServiceInit LBList == null");
                return; // FAIL
            }
            
            RemoteConfig.ACList acList = remoteConfig.getAclist();
            if (acList == null || acList.getListac().Count <= 0) {
                DebugAPI.Instance.Log("NativeAPI GameServiceInit ACList == null");
                return; // FAIL
            }
            
            DebugAPI.Instance.Log("NativeAPI GameServiceInit");
            UM_GameServiceManager.Instance.Connect ();
            // GameServiceShowUI calls this again whenever the service isn't connected, so each
            // handler is removed before it is added and stays attached once.
            UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
            UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
            UM_GameServiceManager.ActionScoreSubmitted -= HandleActionScoreSubmitted;
            UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
            UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
            UM_GameServiceManager.ActionScoreSubmitted += HandleActionScoreSubmitted;
            
            // When the service already reports a connection, player info is loaded right away
            // instead of waiting for an OnPlayerConnected event.
            if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
                OnPlayerConnected ();       
            }
        }
        
        /// <summary>
        /// Shows the leaderboard UI if any leaderboard entry is enabled, else the achievement UI if
        /// any achievement entry is enabled, else a maintenance message. A reconnect is tried first
        /// when disconnected. The UI calls still check the connection themselves.
        /// </summary>
        public void GameServiceShowUI() {
            DebugAPI.Instance.Log("NativeAPI GameServiceShowUI");

            if (UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) {
                GameServiceInit ();   
            }
            
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.LBList lbList = remoteConfig.getLBlist();
            if (lbList != null && lbList.getListlb().Count > 0) {
                foreach (RemoteConfig.LB currentLB in lbList.getListlb()) {
                    if (!currentLB.isEnabled()) { continue; }
                    
                    // The first enabled entry is enough. Returning here also skips the maintenance
                    // message, even when LeaderBoardsShowUI returns early because the service is
                    // still not connected.
                    LeaderBoardsShowUI();
                    return; // SUCCESS
                }
            }
            
            RemoteConfig.ACList acList = remoteConfig.getAclist();
            if (acList != null && acList.getListac().Count > 0) {
                foreach (RemoteConfig.AC currentAC in acList.getListac()) {
                    if (!currentAC.isEnabled()) { continue; }
                    
                    // The achievement UI is reached only when no leaderboard entry is enabled. The
                    // same early-return behaviour applies when the service is disconnected.
                    AchievementsShowUI();
                    return; // SUCCESS
                }
            }
            
            ShowMobileNativeMessage("Sorry, Game Service in maintanance at this time", "Come back later");
        }
        
        /// <summary>
        /// Picks the icon for the configured game service. The provider code is read from the list,
        /// not from the entry, and uppercased, so 'gamecenter' becomes 'GAMECENTER'. That code is
        /// then looked up in GameAPI's sprite map. Leaderboards are tried before achievements, and
        /// the GAMECENTER sprite is the last resort.
        /// </summary>
        public Sprite GetGameServiceSprite() {
            DebugAPI.Instance.Log("NativeAPI GetGameServiceSprite");
            
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            RemoteConfig.LBList lbList = remoteConfig.getLBlist();
            RemoteConfig.ACList acList = remoteConfig.getAclist();
            Dictionary<string,Sprite> gameServiceSprites = VALDATECSingleton<GameAPI>.Instance.getGameServiceSprites();
                
            if (lbList != null && lbList.getListlb().Count > 0) {
                // Each iteration looks up the same list-level provider code. The loop therefore
                // only decides whether any enabled entry exists: if the first enabled entry's
                // lookup gives no sprite, the later ones give none either.
                foreach (RemoteConfig.LB currentLB in lbList.getListlb()) {
                    if (!currentLB.isEnabled()) { continue; }
                    
                    string serviceProviderCode = lbList.getServiceprovider().ToUpper();
                    
                    Sprite gameServiceSprite = null;
                    if (gameServiceSprites.ContainsKey(serviceProviderCode)) {
                        gameServiceSprite = gameServiceSprites[serviceProviderCode];    
                    }
                    
                    if (gameServiceSprite != null) {
                        DebugAPI.Instance.Log("NativeAPI GetGameServiceSprite gameServiceSprite["+serviceProviderCode+"]");
                        return gameServiceSprite;
                    }
                }
            }
            
            // The achievement list is consulted only when the leaderboard pass returned nothing.
            // It can carry its own provider code.
            if (acList != null && acList.getListac().Count > 0) {
                foreach (RemoteConfig.AC currentAC in acList.getListac()) {
                    if (!currentAC.isEnabled()) { continue; }
                    
                    string serviceProviderCode = acList.getServiceprovider().ToUpper();
                    
                    Sprite gameServiceSprite = null;
                    if (gameServiceSprites.ContainsKey(serviceProviderCode)) {
                        gameServiceSprite = gameServiceSprites[serviceProviderCode];    
                    }
                    
                    if (gameServiceSprite != null) {
                        DebugAPI.Instance.Log("NativeAPI GetGameServiceSprite gameServiceSprite["+serviceProviderCode+"]");
                        return gameServiceSprite;
                    }
                }
            }
            
            // The fallback key is the GAMECENTER enum name, the same uppercase form built from the
            // lists above.
            return gameServiceSprites[EnumConfigs.ServiceProviderCode.GAMECENTER.ToString()];
        }
        
        #region Leaderboard
        
        /// <summary>
        /// Shows the service's leaderboard screen only when connected. Otherwise
        /// GameServiceConnected logs the state and nothing else happens.
        /// </summary>
        public void LeaderBoardsShowUI() {
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsShowUI");
            if (!GameServiceConnected()) {
                return;
            }

            UM_GameServiceManager.Instance.ShowLeaderBoardsUI();
        }
        
        /// <summary>
        /// Resolves the enum to the first enabled leaderboard whose key matches its name. A code
        /// with no such entry submits nothing.
        /// </summary>
        public void LeaderBoardsSubmitScore(EnumConfigs.LeaderBoardCode lbCode, long hiScore) {
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsSubmitScore lbCode:"+lbCode.ToString()+", hiScore:"+hiScore);
            RemoteConfig.LB currentLB = GetLBbyCode(lbCode);
            if (currentLB != null) {
                LeaderBoardsSubmitScore (currentLB.getUid(), hiScore);
            }
        }
        
        /// <summary>
        /// A score of zero or below, a disconnected service or an empty uid ends the call without
        /// submitting. For example, hiScore 0 never reaches the service.
        /// </summary>
        public void LeaderBoardsSubmitScore(string uid, long hiScore) {
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsSubmitScore uid:"+uid.ToString()+", hiScore:"+hiScore);
            
            if (hiScore <= 0) { return; }
            if (!GameServiceConnected()) { return; }
            if (StringAPI.Instance.isEmpty(uid)) {return; }
            
            UMLeaderBoardsSubmitScore(uid, hiScore);
        }
        
        /// <summary>
        /// Returns 0 when the code matches no enabled leaderboard. That is the same value a
        /// disconnected service or a real score of 0 gives, so 0 does not tell these cases apart.
        /// </summary>
        public long LeaderBoardsGetCurrentPlayerScore(EnumConfigs.LeaderBoardCode lbCode) {  
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsGetCurrentPlayerScore lbCode:"+lbCode.ToString());
            RemoteConfig.LB currentLB = GetLBbyCode(lbCode);
            if (currentLB != null) {
                return LeaderBoardsGetCurrentPlayerScore (currentLB.getUid());
            }
            
            return 0;
        }
        
        /// <summary>
        /// Reads the current player's all-time global score. An empty uid or a missing connection
        /// yields 0 without asking the service.
        /// </summary>
        public long LeaderBoardsGetCurrentPlayerScore(string uid) {
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsGetCurrentPlayerScore uid:"+uid.ToString());
            if (StringAPI.Instance.isEmpty(uid)) { return 0; }
            if (!GameServiceConnected()) {return 0;}
            
            return UMLeaderBoardsGetCurrentPlayerScore(uid);
        }
        
        /// <summary>
        /// Rank lookup by enum goes through the first enabled leaderboard with a matching key. It
        /// returns 0 when there is none.
        /// </summary>
        public int LeaderBoardsGetCurrentPlayerRank(EnumConfigs.LeaderBoardCode lbCode) {
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsGetCurrentPlayerRank lbCode:"+lbCode.ToString());
            RemoteConfig.LB currentLB = GetLBbyCode(lbCode);
            if (currentLB != null) {
                return LeaderBoardsGetCurrentPlayerRank (currentLB.getUid());
            }
            
            return 0;
        }
        
        /// <summary>
        /// Rank comes from the current player's all-time global entry. 0 is returned for an empty
        /// uid or a disconnected service.
        /// </summary>
        public int LeaderBoardsGetCurrentPlayerRank(string uid) {
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsGetCurrentPlayerRank uid:"+uid.ToString());
            if (StringAPI.Instance.isEmpty(uid)) { return 0; }
            if (!GameServiceConnected()) {return 0;}

            return UMLeaderBoardsGetCurrentPlayerRank(uid);
        }
        
        /// <summary>
        /// Returns the full UM_Score for the first enabled matching leaderboard, or null when the
        /// code matches none.
        /// </summary>
        public UM_Score LeaderBoardsGetScoreInfos(EnumConfigs.LeaderBoardCode lbCode) {
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsGetScoreInfos lbCode:"+lbCode.ToString());
            RemoteConfig.LB currentLB = GetLBbyCode(lbCode);
            if (currentLB != null) {
                return LeaderBoardsGetScoreInfos (currentLB.getUid());
            }
            
            return null;
        }
        
        /// <summary>
        /// Unlike the score and rank getters, failures here give null rather than 0. Callers must
        /// null-check before reading fields.
        /// </summary>
        public UM_Score LeaderBoardsGetScoreInfos(string uid) {
            DebugAPI.Instance.Log("NativeAPI LeaderBoardsGetScoreInfos uid:"+uid.ToString());
            if (StringAPI.Instance.isEmpty(uid)) { return null; }
            if (!GameServiceConnected()) {return null;}
            
            return UMLeaderBoardsGetScoreInfos(uid);
        }
        
        #endregion
        
        #region Achievements
        
        /// <summary>
        /// The achievement screen opens only while connected. GameServiceShowUI falls back to this
        /// one when no leaderboard is enabled.
        /// </summary>
        public void AchievementsShowUI() {
            DebugAPI.Instance.Log("NativeAPI AchievementsShowUI");
            if (!GameServiceConnected()) {
                return;
            }

            UM_GameServiceManager.Instance.ShowAchievementsUI();
        }
        
        /// <summary>
        /// The reset request is sent only while connected. Otherwise the call is just logged by
        /// GameServiceConnected.
        /// </summary>
        public void AchievementsReset() {
            DebugAPI.Instance.Log("NativeAPI AchievementsReset");
            if (!GameServiceConnected()) {
                return;
            }

            UM_GameServiceManager.Instance.ResetAchievements();
        }
        
        /// <summary>
        /// Converts steps to a percentage of each entry's configured total and adds it to every
        /// enabled achievement sharing the key. Example: 5 steps on an achievement with totalsteps
        /// '20' gives 5*1.0/20*100 = 25 percent. The 1.0f factor keeps the division in floating
        /// point.
        /// </summary>
        public void AchievementsIncrement(EnumConfigs.AchievementCode acCode, int incrementSteps) {
            DebugAPI.Instance.Log("NativeAPI AchievementsIncrement acCode:"+acCode.ToString()+", incrementSteps:"+incrementSteps);
            List<RemoteConfig.AC> listAC = GetListACbyCode(acCode);
            if (listAC != null && listAC.Count > 0) {
                foreach (RemoteConfig.AC currentAC in listAC) {
                    AchievementsIncrement(currentAC.getUid(), (incrementSteps*1.0f/float.Parse(currentAC.getTotalsteps()))*100.0f);
                }
            }
        }
        
        /// <summary>
        /// Applies the same percent to every enabled achievement whose key matches the enum name.
        /// If no entry matches, no call is made.
        /// </summary>
        public void AchievementsIncrement(EnumConfigs.AchievementCode acCode, float percent) {
            DebugAPI.Instance.Log("NativeAPI AchievementsIncrement acCode:"+acCode.ToString()+", percent:"+percent);
            List<RemoteConfig.AC> listAC = GetListACbyCode(acCode);
            if (listAC != null && listAC.Count > 0) {
                foreach (RemoteConfig.AC currentAC in listAC) {
                    AchievementsIncrement(currentAC.getUid(), percent);
                }
            }
        }
        
        /// <summary>
        /// Percent here is an amount to add, not a target, because UMIncrementAchievement adds it
        /// to the current progress. Zero or negative amounts are ignored.
        /// </summary>
        public void AchievementsIncrement(string uid, float percent) {
            DebugAPI.Instance.Log("NativeAPI AchievementsIncrement uid:"+uid.ToString()+", percent:"+percent);
            if (StringAPI.Instance.isEmpty(uid)) { return; }
            if (percent <= 0) { return; }
            if (!GameServiceConnected()) { return;}
            
            UMIncrementAchievement(uid, percent);
        }
        
        /// <summary>
        /// Unlocks every enabled achievement sharing the key, not only the first one.
        /// </summary>
        public void AchievementsUnlock(EnumConfigs.AchievementCode acCode) {
            DebugAPI.Instance.Log("NativeAPI AchievementsUnlock acCode:"+acCode.ToString());
            List<RemoteConfig.AC> listAC = GetListACbyCode(acCode);
            if (listAC != null && listAC.Count > 0) {
                foreach (RemoteConfig.AC currentAC in listAC) {
                    AchievementsUnlock(currentAC.getUid());
                }
            }
        }
        
        /// <summary>
        /// Unlocking sets progress to 100 through AchievementsSetPercent. That method checks the
        /// uid and connection again.
        /// </summary>
        public void AchievementsUnlock(string uid) {
            DebugAPI.Instance.Log("NativeAPI AchievementsUnlock uid:"+uid.ToString());
            if (StringAPI.Instance.isEmpty(uid)) { return; }
            if (!GameServiceConnected()) { return; }

            AchievementsSetPercent(uid, 100);
        }
        
        /// <summary>
        /// Sets each enabled matching achievement to the given progress. Entries with another key
        /// keep their progress.
        /// </summary>
        public void AchievementsSetPercent(EnumConfigs.AchievementCode acCode, float percent) {
            DebugAPI.Instance.Log("NativeAPI AchievementsSetPercent acCode:"+acCode.ToString()+", percent:"+percent);
            List<RemoteConfig.AC> listAC = GetListACbyCode(acCode);
            if (listAC != null && listAC.Count > 0) {
                foreach (RemoteConfig.AC currentAC in listAC) {
                    AchievementsSetPercent(currentAC.getUid(), percent);
                }
            }
        }
        
        /// <summary>
        /// Unlike AchievementsIncrement, the percent here is the final progress value handed to the
        /// service. Zero or below is ignored, so progress cannot be set back to 0 this way.
        /// </summary>
        public void AchievementsSetPercent(string uid, float percent) {
            DebugAPI.Instance.Log("NativeAPI AchievementsSetPercent uid:"+uid.ToString()+", percent:"+percent);
            if (StringAPI.Instance.isEmpty(uid)) { return; }
            if (percent <= 0) { return; }
            if (!GameServiceConnected()) { return; }
            
            UMSetPercentAchievement (uid, percent);
        }
        
        #endregion
        #endregion

        #region IAP
        /// <summary>
        /// Adds a handler that removes itself after the first connection result. This is on top of
        /// the permanent OnConnectFinished from Awake, so one billing result is logged by both
        /// handlers.
        /// </summary>
        public void BillingInit() {
            DebugAPI.Instance.Log("NativeAPI BillingInit");
            UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;

            UM_InAppPurchaseManager.Instance.Init();
        }
        
        /// <summary>
        /// Requests are dropped, with only the log line above, while the purchase manager is not
        /// initialized. BillingInit must therefore have finished first.
        /// </summary>
        public void Purchase(String uID) {
            DebugAPI.Instance.Log("NativeAPI Purchase uID:"+uID);
            if (UM_InAppPurchaseManager.Instance.IsInited) {
                UM_InAppPurchaseManager.Instance.Purchase(uID);
            }
        }
        
        /// <summary>
        /// Restore goes through the iOS purchase manager directly, not through the unified manager
        /// used by Purchase.
        /// </summary>
        public void RestorePurchases() {
            DebugAPI.Instance.Log("NativeAPI RestorePurchases");
            IOSInAppPurchaseManager.Instance.RestorePurchases();
        }

        #endregion

        #region Ad

        /// <summary>
        /// Banner calls act on the banner whose id is in bannerUId, so CreateAdBanner has to run
        /// before any of them.
        /// </summary>
        public void RefreshBanner() {
            DebugAPI.Instance.Log("NativeAPI RefreshBanner");
            Wrapper_UM_AdManager_RefreshBanner();
        }
        
        public void DestroyBanner() {
            DebugAPI.Instance.Log("NativeAPI DestroyBanner");
            Wrapper_UM_AdManager_DestroyBanner();
        }
        
        public void HideBanner() {
            DebugAPI.Instance.Log("NativeAPI HideBanner");
            // Hiding is requested only for a loaded banner that is on screen. The wrapper checks
            // both again before acting.
            if (IsBannerLoaded() && IsBannerOnScreen()) {
                Wrapper_UM_AdManager_HideBanner();
            }
        }
        
        public void ShowBanner() {
            DebugAPI.Instance.Log("NativeAPI ShowBanner");
            // The reverse of HideBanner: only a loaded banner that is currently off screen is
            // shown.
            if (IsBannerLoaded() && !IsBannerOnScreen()) {
                Wrapper_UM_AdManager_ShowBanner();
            }
        }
        
        public bool IsBannerOnScreen() {
            DebugAPI.Instance.Log("NativeAPI IsBannerOnScreen");
            return Wrapper_UM_AdManager_IsBannerOnScreen();
        }
        
        public bool IsBannerLoaded() {
            DebugAPI.Instance.Log("NativeAPI IsBannerLoaded");
            return Wrapper_UM_AdManager_IsBannerLoaded();
        }
        
        /// <summary>
        /// Unit IDs are refreshed from the remote config before creating, so the new banner uses
        /// the current ID. The returned id replaces bannerUId, so these methods no longer address
        /// any earlier banner.
        /// </summary>
        public void CreateAdBanner(TextAnchor textAnchor) {
            DebugAPI.Instance.Log("NativeAPI CreateAdBanner:"+textAnchor.ToString());
            
            UpdateAdMobIDsInRuntime ();
            bannerUId = Wrapper_UM_AdManager_CreateAdBanner(textAnchor);
        }

        /// <summary>
        /// Re-subscribes the interstitial handlers and refreshes unit IDs. It then starts an
        /// interstitial for the first enabled interstitial entry, and only if that entry's provider
        /// suits the platform.
        /// </summary>
        public void StartInterstitialAd() {
            DebugAPI.Instance.Log("NativeAPI StartInterstitialAd");
            //Initialize Actions
            InitializeActions();
            UpdateAdMobIDsInRuntime ();
            Wrapper_UM_AdManager_StartInterstitialAd();
        }
    
        /// <summary>
        /// Shows an interstitial on every Nth call and loads one on the others. Example with the
        /// remote setting '4': the calls with currentEndStage 1, 2 and 3 load, the call with 4
        /// shows, then 8, 12 and so on. Settings of '0', '-2' or empty keep N at 3. A non-numeric
        /// setting throws inside the try, is logged, and N stays 3.
        /// </summary>
        public void LoadAndShowInterstitialAd() {
            DebugAPI.Instance.Log("NativeAPI LoadAndShowInterstitialAd");
            int N = DEFAULT_N;
            try{
                String aStage = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig().getSetting().getStageToShowAd();   
                if (!StringAPI.Instance.isEmpty(aStage) && int.Parse(aStage) > 0){
                    N = int.Parse(aStage);   
                }
            }catch (Exception e){
                DebugAPI.Instance.LogError(e.Message);
            }
            
            // The show branch does nothing unless an interstitial has already loaded. So it is the
            // loads on the earlier calls that give the Nth call something to show.
            if (currentEndStage % N == 0) { ShowInterstitialAd(); } else { LoadInterstitialAd(); }
            currentEndStage += 1;
        }

        /// <summary>
        /// Handlers are re-subscribed before every load because each one removes itself after
        /// firing. A request is sent only when no interstitial is currently held.
        /// </summary>
        public void LoadInterstitialAd() {
            DebugAPI.Instance.Log("NativeAPI LoadInterstitialAd");
            InitializeActions();
            if (!interstitialLoaded) {
                UpdateAdMobIDsInRuntime ();
                Wrapper_UM_AdManager_LoadInterstitialAd();
            }
        }

        /// <summary>
        /// Showing is skipped while nothing is loaded. The close handler then clears
        /// interstitialLoaded, and the next LoadInterstitialAd requests a new ad.
        /// </summary>
        public void ShowInterstitialAd() {
            DebugAPI.Instance.Log("NativeAPI ShowInterstitialAd");
            if (interstitialLoaded) {
                Wrapper_UM_AdManager_ShowInterstitialAd();
            }
        }

        #endregion
        
        #region TEST
        public void TestACShowACUI() {
            AchievementsShowUI();
        }
        
        public void TestACReset() {
            AchievementsReset ();
        }
        
        public void TestPostScoreToLB() {
            // Reads the score from the text of a UI element found by its scene path. long.Parse
            // throws if that text is not a whole number.
            long hiScore = long.Parse(GameObject.Find("/Canvas/ScrollsPanel/ListPanel/Grids/InputField/Text").GetComponent<UnityEngine.UI.Text>().text);
            LeaderBoardsSubmitScore("com.valdatec.games.testnative.lb.intbestscore", hiScore);
            ShowNotificationPopups("TestPostScoreToLB", ""+hiScore);
        }
        
        public void TestGetScoreLB() {
            // Shows the current player's all-time global score for the test leaderboard in a
            // popup. The popup shows 0 when disconnected.
            long score = LeaderBoardsGetCurrentPlayerScore("com.valdatec.games.testnative.lb.intbestscore");
            ShowNotificationPopups("TestGetScoreLB", ""+score);
        }
        
        public void TestGetRankLB() {
        }

        public void TestShare() {
            NativeShare("sharetitle", "sharemessage");
        }
        
        public void TestACIncrement() {
            // The integer 10 selects the (string, float) overload, so it adds 10 percent to
            // current progress rather than 10 steps.
            AchievementsIncrement("com.valdatec.games.testnative.ac.increment", 10);
        }

        public void TestShowPreloader() {
            ShowPreloader("preloadertitle", "preloadermessage");
            ShowNotificationPopups("TestShowPreloader", "preloadertitle preloadermessage");
        }
        
        public void TestHidePreloader() {
            HidePreloader ();
        }
        
        /// <summary>
        /// Same wiring as ShowMobileNativeDialog, with fixed text and no log line.
        /// </summary>
        public void TestShowMobileNativeDialog() {
            MobileNativeDialog dialog = new MobileNativeDialog("title", "message");
            dialog.OnComplete += OnDialogClose;
        }
        
        /// <summary>
        /// Same wiring as ShowMobileNativeMessage, with fixed text.
        /// </summary>
        public void TestShowMobileNativeMessage() {
            MobileNativeMessage msg = new MobileNativeMessage("title", "message");
            msg.OnComplete += OnMessageClose;
        }
        
        public void TestBillingInit() {
            BillingInit ();
        }
        
        public void TestPurchase(string uID) {
            Purchase(uID);
        }
        #endregion
        
        #region GA
        /// <summary>
        /// Sets the analytics tracking id from the first enabled entry whose runtime platform
        /// matches Application.platform's enum name, ignoring case. For example, 'android' matches
        /// RuntimePlatform.Android. Later matches are ignored, and with no match the id is never
        /// set.
        /// </summary>
        private void GAInit() {
            DebugAPI.Instance.Log("GAInit");
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.GAList gaList = remoteConfig.getGalist();
            if (gaList == null || gaList.getListga().Count <= 0) { 
                return;
            }
            
            foreach (RemoteConfig.GA currentGA in gaList.getListga()) {
                if (!currentGA.isEnabled()) { continue; }
                
                if (!StringAPI.Instance.equalIgnoreCase(Application.platform.ToString(), currentGA.getRuntimeplatform())) { continue; }
                DebugAPI.Instance.Log("GAName: ["+ currentGA.getName()+"] Platform: ["+ currentGA.getRuntimeplatform()+"] TrackingID: ["+currentGA.getTrackingid()+"]");
                GoogleAnalytics.SetTrackingId(currentGA.getTrackingid());
                break;
            }
        }
        
        #endregion
        
        #region AD
        /// <summary>
        /// Subscribes the interstitial handlers, initializes the ad manager and marks ads as
        /// initialized. It runs from Awake, and again from UpdateAdMobIDsInRuntime whenever the
        /// flag is still false.
        /// </summary>
        private void AdInit() {
            DebugAPI.Instance.Log("NativeAPI AdInit");
            //Initialize Other stuff like Actions
            InitializeActions();
            Wrapper_UM_AdManager_Init ();
            isInitAd = true;        
        }

        /// <summary>
        /// Pushes unit IDs from every enabled ADMOB entry into the ad library. Banner entries set
        /// banner IDs and interstitial entries set interstitial IDs, each with Android, iOS and WP
        /// values. With two enabled banner entries, the later entry's IDs are the last ones set.
        /// </summary>
        private void UpdateAdMobIDsInRuntime(){
            if (!isInitAd){ AdInit(); }

            DebugAPI.Instance.Log("NativeAPI UpdateAdMobIDsInRuntime");
            
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) { continue; }
                    if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.BANNER.ToString())) {
                        GoogleMobileAd.SetBannersUnitID(currentAD.getAndroidid(), currentAD.getIosid(), currentAD.getWpid());
                    } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.INTERSTITIAL.ToString())) {
                        GoogleMobileAd.SetInterstisialsUnitID(currentAD.getAndroidid(), currentAD.getIosid(), currentAD.getWpid());
                    }
                    
                    DebugAPI.Instance.Log("NativeAPI UpdateAdMobIDsInRuntime AndroidID: "+currentAD.getAndroidid());
                    DebugAPI.Instance.Log("NativeAPI UpdateAdMobIDsInRuntime iOSID: "+currentAD.getIosid());
                    DebugAPI.Instance.Log("NativeAPI UpdateAdMobIDsInRuntime WPID: "+currentAD.getWpid());
                }
            }
        }
        
        #region AD Handlers
        /// <summary>
        /// Called before each interstitial load or start. Each handler below removes itself after
        /// firing, so the subscriptions made here are what let the next load result reach
        /// interstitialLoaded.
        /// </summary>
        private void InitializeActions() {
            DebugAPI.Instance.Log("NativeAPI InitializeActions");
            UM_AdManager.ResetActions();
       
            UM_AdManager.OnInterstitialLoaded += HandleOnInterstitialLoaded;
            UM_AdManager.OnInterstitialLoadFail += HandleOnInterstitialLoadFail;
            UM_AdManager.OnInterstitialClosed += HandleOnInterstitialClosed;
        }
    
        /// <summary>
        /// Only the close handler is removed here, since HandleOnInterstitialLoaded has already
        /// removed the other two. After a close, nothing is subscribed until InitializeActions runs
        /// again.
        /// </summary>
        private void HandleOnInterstitialClosed() {
            DebugAPI.Instance.Log("NativeAPI Interstitial Ad was closed");
            interstitialLoaded = false;
            UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
        }

        /// <summary>
        /// A failed load clears the flag and removes all three handlers, leaving none until the
        /// next InitializeActions.
        /// </summary>
        private void HandleOnInterstitialLoadFail() {
            DebugAPI.Instance.Log("NativeAPI Interstitial is failed to load");
            interstitialLoaded = false;
            UM_AdManager.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
            UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
            UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
        }

        /// <summary>
        /// The close handler stays subscribed so that closing the shown ad clears
        /// interstitialLoaded again.
        /// </summary>
        private void HandleOnInterstitialLoaded() {
            DebugAPI.Instance.Log("NativeAPI Interstitial ad content ready");
            interstitialLoaded = true;
            UM_AdManager.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
            UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
        }
        #endregion
        
        #region HELPER FUNCTIONAL
        /// <summary>
        /// Initializes the first enabled ad entry whose provider the current platform supports:
        /// ADMOB on iOS, Android and WP8, and also IAD on iOS. The IAD branch wires that
        /// controller's interstitial events into UM_AdManager's handlers. Ad type is not checked
        /// here, so a banner entry can trigger the setup.
        /// </summary>
        private void Wrapper_UM_AdManager_Init() {
            DebugAPI.Instance.Log("NativeAPI Wrapper_UM_AdManager_Init");
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    
                    // When the entry's provider does not fit the platform, control reaches the
                    // break below, which leaves only the switch. The loop then tries the next
                    // enabled entry.
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.Init ();
                            UM_AdManager.GoogleMobileAdInterstitialSubscribe();
                            UM_AdManager._IsInited = true;  
                            return; // DONE INIT
                        }
                        
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                            iAdBannerController.InterstitialAdDidLoadAction += UM_AdManager.InterstitialLoadedHandler;                  
                            iAdBannerController.InterstitialDidFailWithErrorAction += UM_AdManager.InterstitialLoadFailHandler;
                            iAdBannerController.InterstitialAdDidFinishAction += UM_AdManager.InterstitialClosedHandler;
                            UM_AdManager._IsInited = true;
                            return; // DONE INIT
                        }
                    break;
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.Init ();
                            UM_AdManager.GoogleMobileAdInterstitialSubscribe();
                            UM_AdManager._IsInited = true;  
                            return; // DONE INIT
                        }
                    break;
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.Init ();
                            UM_AdManager.GoogleMobileAdInterstitialSubscribe();
                            UM_AdManager._IsInited = true;  
                            return; // DONE INIT
                        }
                    break;
                    }                       
                }
            }
            
            // Reached when no enabled entry fits the platform. The manager is still marked
            // initialized, so later ad calls do not trigger this setup again.
            UM_AdManager._IsInited = true;  
        }
        
        /// <summary>
        /// Creates a smart-size banner for the first enabled banner entry and returns its id. It
        /// returns 0 when there is no such entry or its provider is not supported on this platform.
        /// </summary>
        private int Wrapper_UM_AdManager_CreateAdBanner(TextAnchor anchor) {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.BANNER.ToString())) { continue; }
                    
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.CreateAdBanner(anchor, GADBannerSize.SMART_BANNER).id;
                        }
                        
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                            return iAdBannerController.Instance.CreateAdBanner(anchor).id;
                        }
                    break;
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.CreateAdBanner(anchor, GADBannerSize.SMART_BANNER).id;
                        }
                    break;
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.CreateAdBanner(anchor, GADBannerSize.SMART_BANNER).id;
                        }
                    break;
                    }
                    
                    // Only the first enabled banner entry is tried. If its provider does not match
                    // the platform, later banner entries are not considered and the method falls
                    // through to return 0.
                    break; // EXIT
                }
            }
            
            return 0;
        }
        
        /// <summary>
        /// Starts an interstitial through the first enabled interstitial entry. A provider the
        /// platform does not support causes no call, and later entries are not tried.
        /// </summary>
        private void Wrapper_UM_AdManager_StartInterstitialAd() {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.INTERSTITIAL.ToString())) { continue; }
                    
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.StartInterstitialAd(); //StartInterstitialAd
                        } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                            iAdBannerController.Instance.StartInterstitialAd();
                        }
                    break;
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.StartInterstitialAd();
                        }
                    break;
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.StartInterstitialAd();
                        }
                    break;
                    }
                    
                    break; // EXIT
                }
            }
        }

        /// <summary>
        /// Sends the load request for the first enabled interstitial entry only. The outcome
        /// arrives through the handlers attached by InitializeActions.
        /// </summary>
        private void Wrapper_UM_AdManager_LoadInterstitialAd() {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.INTERSTITIAL.ToString())) { continue; }
                    
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.LoadInterstitialAd();
                        } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                            iAdBannerController.Instance.LoadInterstitialAd();
                        }
                    break;
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.LoadInterstitialAd();
                        }
                    break;
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.LoadInterstitialAd();
                        }
                    break;
                    }
                    
                    break; // EXIT
                }
            }
        }

        /// <summary>
        /// Shows through the first enabled interstitial entry's provider. The caller has already
        /// checked interstitialLoaded.
        /// </summary>
        private void Wrapper_UM_AdManager_ShowInterstitialAd() {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.INTERSTITIAL.ToString())) { continue; }
                    
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.ShowInterstitialAd();
                        } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                            iAdBannerController.Instance.ShowInterstitialAd();
                        }
                    break;
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.ShowInterstitialAd();
                        }
                    break;
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.ShowInterstitialAd();
                        }
                    break;
                    }
                    
                    break; // EXIT
                }
            }
        }
        
        /// <summary>
        /// Refreshes only ADMOB banners. An IAD banner entry on iOS matches neither branch, so no
        /// call is made.
        /// </summary>
        private void Wrapper_UM_AdManager_RefreshBanner() {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.BANNER.ToString())) { continue; }
                    
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.GetBanner(bannerUId).Refresh();
                        }
                    break;
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.GetBanner(bannerUId).Refresh();
                        }
                    break;
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.GetBanner(bannerUId).Refresh();
                        }
                    break;
                    }
                    
                    break; // EXIT
                }
            }
        }
        
        /// <summary>
        /// Destroys the banner with id bannerUId. bannerUId keeps its value afterwards, so later
        /// banner calls still address that id until CreateAdBanner sets a new one.
        /// </summary>
        private void Wrapper_UM_AdManager_DestroyBanner() {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.BANNER.ToString())) { continue; }
                    
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.DestroyBanner(bannerUId);
                        } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                            iAdBannerController.Instance.DestroyBanner(bannerUId);
                        }
                    break;
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.DestroyBanner(bannerUId);
                        }
                    break;
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            GoogleMobileAd.DestroyBanner(bannerUId);
                        }
                    break;
                    }
                    
                    break; // EXIT
                }
            }
        }
        
        /// <summary>
        /// Checks loaded and on-screen state again, so a hidden or missing banner gets no hide
        /// call. It then acts through the first enabled banner entry.
        /// </summary>
        private void Wrapper_UM_AdManager_HideBanner() {
            if (Wrapper_UM_AdManager_IsBannerLoaded() && Wrapper_UM_AdManager_IsBannerOnScreen()) {
                RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
                
                RemoteConfig.Ad ad = remoteConfig.getAd();
                if (ad != null && ad.getAdlist().Count > 0) {
                    foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                        if (!currentAD.isAdenabled()) { continue; }
                        if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.BANNER.ToString())) { continue; }
                        
                        switch (Application.platform) {
                        case RuntimePlatform.IPhonePlayer:
                            if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                                GoogleMobileAd.GetBanner(bannerUId).Hide();
                            } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                                iAdBannerController.Instance.GetBanner(bannerUId).Hide();
                            }
                        break;
                        case RuntimePlatform.Android:
                            if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                                GoogleMobileAd.GetBanner(bannerUId).Hide();
                            }
                        break;
                        case RuntimePlatform.WP8Player:
                            if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                                GoogleMobileAd.GetBanner(bannerUId).Hide();
                            }
                        break;
                        }
                        
                        break; // EXIT
                    }
                }
            }
        }
        
        /// <summary>
        /// A show call is issued only for a loaded banner that is not on screen. Otherwise nothing
        /// happens.
        /// </summary>
        private void Wrapper_UM_AdManager_ShowBanner() {
            if (Wrapper_UM_AdManager_IsBannerLoaded() && !Wrapper_UM_AdManager_IsBannerOnScreen()) {
                RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
                
                RemoteConfig.Ad ad = remoteConfig.getAd();
                if (ad != null && ad.getAdlist().Count > 0) {
                    foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                        if (!currentAD.isAdenabled()) { continue; }
                        if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.BANNER.ToString())) { continue; }
                        
                        switch (Application.platform) {
                        case RuntimePlatform.IPhonePlayer:
                            if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                                GoogleMobileAd.GetBanner(bannerUId).Show();
                            } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                                iAdBannerController.Instance.GetBanner(bannerUId).Show();
                            }
                        break;
                        case RuntimePlatform.Android:
                            if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                                GoogleMobileAd.GetBanner(bannerUId).Show();
                            }
                        break;
                        case RuntimePlatform.WP8Player:
                            if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                                GoogleMobileAd.GetBanner(bannerUId).Show();
                            }
                        break;
                        }
                        
                        break; // EXIT
                    }
                }
            }
        }
        
        /// <summary>
        /// Answers from the first enabled banner entry only. A platform or provider mismatch
        /// returns false at once without checking later entries. A config with no enabled banner
        /// entry also gives false.
        /// </summary>
        private bool Wrapper_UM_AdManager_IsBannerOnScreen() {          
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.BANNER.ToString())) { continue; }
                    
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.GetBanner(bannerUId).IsOnScreen;
                        } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                            return iAdBannerController.Instance.GetBanner(bannerUId).IsOnScreen;
                        }
                    break;
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.GetBanner(bannerUId).IsOnScreen;
                        }
                    break;
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.GetBanner(bannerUId).IsOnScreen;
                        }
                    break;
                    }
                    
                    return false; //DEFAULT
                }
            }
            
            return false; //DEFAULT
        }
        
        /// <summary>
        /// Uses the same first-entry rule as IsBannerOnScreen, but every case returns here. The
        /// default branch gives false on platforms without an ad case, such as the editor.
        /// </summary>
        private bool Wrapper_UM_AdManager_IsBannerLoaded() {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            
            RemoteConfig.Ad ad = remoteConfig.getAd();
            if (ad != null && ad.getAdlist().Count > 0) {
                foreach (RemoteConfig.AdType currentAD in ad.getAdlist()) {
                    if (!currentAD.isAdenabled()) { continue; }
                    if (!StringAPI.Instance.equalIgnoreCase(currentAD.getAdtype(), EnumConfigs.AdTypeCode.BANNER.ToString())) { continue; }
                    
                    switch (Application.platform) {
                    case RuntimePlatform.IPhonePlayer:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.GetBanner(bannerUId).IsLoaded;
                        } else if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.IAD.ToString())) {
                            return iAdBannerController.Instance.GetBanner(bannerUId).IsLoaded;
                        } else { return false; }
                    case RuntimePlatform.Android:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.GetBanner(bannerUId).IsLoaded;
                        } else { return false; }
                    case RuntimePlatform.WP8Player:
                        if (StringAPI.Instance.equalIgnoreCase(currentAD.getAdprovider(), EnumConfigs.AdProviderCode.ADMOB.ToString())) {
                            return GoogleMobileAd.GetBanner(bannerUId).IsLoaded;
                        } else { return false; }
                    default:
                        return false;
                    }
                }
            }
            
            return false; //DEFAULT
        }
        #endregion
        #endregion

        #region IAP HANDLER
        /// <summary>
        /// Permanent handler attached in Awake. It only logs the billing connection outcome.
        /// </summary>
        void OnConnectFinished(UM_BillingConnectionResult result) {
            if (result.isSuccess) {
                DebugAPI.Instance.Log("Billing init Success");
            } else {
                DebugAPI.Instance.Log("Billing init Failed");
            }
        }
        
        /// <summary>
        /// Logs the product id and whether the purchase succeeded. Nothing is granted here.
        /// </summary>
        void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {   
            if(result.isSuccess) {
                DebugAPI.Instance.Log("OnPurchaseFlowFinishedAction Product " + result.product.id + " purchase Success");
            } else {
                DebugAPI.Instance.Log("OnPurchaseFlowFinishedAction Product " + result.product.id + " purchase Failed");
            }
        }
        #endregion
    
        #region GameService
        #region HANDLERS
        /// <summary>
        /// Removes itself first, so each subscription made by BillingInit reports one connection
        /// result.
        /// </summary>
        private void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) {
            UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
            if (result.isSuccess) {
                DebugAPI.Instance.Log("OnBillingConnectFinishedAction Connected");
            }else {
                DebugAPI.Instance.Log("OnBillingConnectFinishedAction Failed to connect");
            }
        }
        
        /// <summary>
        /// Loads player details into GameAPI on every connect event, and also when GameServiceInit
        /// finds the service already connected.
        /// </summary>
        private void OnPlayerConnected() {
            SetupPlayerInfosLoggedIn ();
            DebugAPI.Instance.Log("GameService Player Connected");
        }
        
        /// <summary>
        /// Builds a fresh PlayerInfos holding only the photos, id and name the service provides as
        /// non-null or non-empty. Fields that are missing keep PlayerInfos' defaults. A null player
        /// leaves GameAPI's current info untouched.
        /// </summary>
        private void SetupPlayerInfosLoggedIn() {
            if (!GameServiceConnected()) { return; }
            
            UM_PlayerTemplate player = UM_GameServiceManager.Instance.Player;
            if (player != null) {
                PlayerInfos pInfos = new PlayerInfos();
                if (player.BigPhoto != null) {
                    pInfos.setBigPhoto(player.BigPhoto);
                }
                if (player.SmallPhoto != null) {
                    pInfos.setSmallPhoto(player.SmallPhoto);
                }
                if (!StringAPI.Instance.isEmpty(player.PlayerId)) {
                    pInfos.setId(player.PlayerId);
                }
                if (!StringAPI.Instance.isEmpty(player.Name)) {
                    pInfos.setName(player.Name);
                }

                VALDATECSingleton<GameAPI>.Instance.SetPlayerInfos(pInfos);
            } else { return; }
        }

        /// <summary>
        /// Resends a score when the service reports an all-time global score below the last one
        /// submitted to the same leaderboard. Example with MAX_TRY 3: stored 500 and reported 450
        /// cause resends on tries 1, 2 and 3. On the fourth low report currentTry reaches 4, the
        /// counter resets and the result is logged. A leaderboard with no stored score is only
        /// logged.
        /// </summary>
        private void HandleActionScoreSubmitted  (UM_LeaderboardResult res) {
            DebugAPI.Instance.Log("NativeAPI HandleActionScoreSubmitted");
            if (LB_UID_SCORES.ContainsKey(res.Leaderboard.id)) {
                if (res.Leaderboard.GetCurrentPlayerScore(UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL).LongScore < LB_UID_SCORES[res.Leaderboard.id]) {
                    // currentTry is shared by every leaderboard; it returns to zero when a reported
                    // score has caught up with the stored one or when the retries are given up.
                    currentTry += 1;
                    if (currentTry <= MAX_TRY) {
                        DebugAPI.Instance.Log("NativeAPI currentTry: "+currentTry);
                        // The resend stores the same score again and returns before logging. The
                        // outcome is therefore logged only once the retries end or the score has
                        // caught up.
                        UMLeaderBoardsSubmitScore(res.Leaderboard.id, LB_UID_SCORES[res.Leaderboard.id]);
                        return;
                    }
                }
                currentTry = 0;
            }
            
            // IsSucceeded reflects only this submission. The high score logged next is the
            // service's all-time global value, which may be above the score just sent.
            if(res.IsSucceeded) {
                DebugAPI.Instance.Log("NativeAPI HandleActionScoreSubmitted Succeeded uid: "+res.Leaderboard.id);
                UM_Score lScore = res.Leaderboard.GetCurrentPlayerScore (UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL);
                DebugAPI.Instance.Log ("Score submitted, new player high score: " + lScore.LongScore);
            } else {
                DebugAPI.Instance.Log("NativeAPI HandleActionScoreSubmitted Failed");
                DebugAPI.Instance.Log ("NativeAPI Score submission failed: " + res.Error.Code +" / " +res.Error.Description);
            }
        }
        
        private void OnPlayerDisconnected() {
            DebugAPI.Instance.Log("GameService Player Disconnected");
        }
        
        /// <summary>
        /// Single connection check used by the game-service methods above. Each failed check writes
        /// a log line.
        /// </summary>
        private bool GameServiceConnected() {
            if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) { return true; }
            DebugAPI.Instance.Log("GameService Not connected");
            return false;
        }
        #endregion
        
        #region PRIVATE HELPER METHODS
        /// <summary>
        /// Returns the first enabled leaderboard whose key equals the enum name ignoring case, or
        /// null if there is none. Any later entries with the same key are never used.
        /// </summary>
        private RemoteConfig.LB GetLBbyCode(EnumConfigs.LeaderBoardCode lbCode) {
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            RemoteConfig.LBList lbList = remoteConfig.getLBlist();
            if (lbList != null && lbList.getListlb().Count > 0) {
                foreach (RemoteConfig.LB currentLB in lbList.getListlb()) {
                    if (!currentLB.isEnabled()) { continue; }

                    if (StringAPI.Instance.equalIgnoreCase(lbCode.ToString(), currentLB.getLbkey())) {
                        DebugAPI.Instance.Log("NativeAPI GetLBbyCode from "+currentLB.getLbkey()+ " uid:"+ currentLB.getUid());
                        return currentLB;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Unlike GetLBbyCode, this collects every enabled matching achievement. It returns an
        /// empty list, never null, when none match.
        /// </summary>
        private List<RemoteConfig.AC> GetListACbyCode(EnumConfigs.AchievementCode acCode) {
            List<RemoteConfig.AC> listAC = new List<RemoteConfig.AC>();
            
            RemoteConfig remoteConfig = VALDATECSingleton<GameAPI>.Instance.getRemoteConfig();
            RemoteConfig.ACList acList = remoteConfig.getAclist();
            if (acList != null && acList.getListac().Count > 0) {
                foreach (RemoteConfig.AC currentAC in acList.getListac()) {
                    if (!currentAC.isEnabled()) { continue; }

                    if (StringAPI.Instance.equalIgnoreCase(acCode.ToString(), currentAC.getAckey())) {
                        DebugAPI.Instance.Log("NativeAPI GetListACbyCode from "+currentAC.getAckey()+" uid:"+currentAC.getUid());
                        listAC.Add(currentAC);
                    }
                }
            }
            
            return listAC;
        }
        #endregion
        #region REWRITTEN UM_GameServiceManager FOR ACHIEVEMENT AND LeaderBoards
        /// <summary>
        /// Adds the amount to the progress the manager reports and passes the sum on as the new
        /// progress. Example: current progress 30 plus 25 sends 55.
        /// </summary>
        private void UMIncrementAchievement(string achievementId, float percent) {
            DebugAPI.Instance.Log("NativeAPI UMIncrementAchievement from "+achievementId + " percent:"+percent);
            float currProgress = UM_GameServiceManager.Instance.GetAchievementProgress (achievementId);
            UM_GameServiceManager.Instance.IncrementAchievement (achievementId, currProgress + percent);
        }
        
        /// <summary>
        /// Passes the percent unchanged to IncrementAchievement, so the value acts as the new
        /// progress rather than as an addition. For example, 100 unlocks the achievement.
        /// </summary>
        private void UMSetPercentAchievement(string achievementId, float percent) {
            DebugAPI.Instance.Log("NativeAPI UMSetPercentAchievement from "+achievementId + " percent:"+percent);
            UM_GameServiceManager.Instance.IncrementAchievement (achievementId, percent);
        }
    
        /// <summary>
        /// Records the score before submitting, so HandleActionScoreSubmitted can compare the
        /// reported result against it.
        /// </summary>
        private void UMLeaderBoardsSubmitScore(string uid, long hiScore) { 
            if (LB_UID_SCORES.ContainsKey(uid)) {
                LB_UID_SCORES[uid] = hiScore;   
            } else { LB_UID_SCORES.Add(uid,hiScore); }
            
            DebugAPI.Instance.Log("NativeAPI UMLeaderBoardsSubmitScore from "+uid + " score:"+hiScore);
            UM_GameServiceManager.Instance.SubmitScore (uid, hiScore);
        }
        
        private long UMLeaderBoardsGetCurrentPlayerScore(string uid) {
            
            DebugAPI.Instance.Log("NativeAPI UMLeaderBoardsGetCurrentPlayerScore from "+uid);
            // The score, rank and info getters all read the current player's all-time global
            // entry. They differ only in what they return from it.
            return UM_GameServiceManager.Instance.GetCurrentPlayerScore (uid, UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL).LongScore;
        }
        
        private int UMLeaderBoardsGetCurrentPlayerRank(string uid) {
            DebugAPI.Instance.Log("NativeAPI UMLeaderBoardsGetCurrentPlayerRank from "+uid);
            return UM_GameServiceManager.Instance.GetCurrentPlayerScore (uid, UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL).Rank;
        }
        
        private UM_Score UMLeaderBoardsGetScoreInfos(string uid) {
            
            DebugAPI.Instance.Log("NativeAPI UMLeaderBoardsGetScoreInfos from "+uid);
            
            return UM_GameServiceManager.Instance.GetCurrentPlayerScore (uid, 
                                                          UM_TimeSpan.ALL_TIME,
                                                          UM_CollectionType.GLOBAL);
        }
        #endregion
        #region HANDLER FOR ANDROID AND IOS SEPARATELY
        #region iOS Version
        private void IOS_HandleOnScoreSubmitted  (GK_LeaderboardResult res) {
            DebugAPI.Instance.Log("IOS_HandleOnScoreSubmitted id: "+res.Leaderboard.Id);
        }
        #endregion
        #region Android Version
        private void Android_HandleActionScoreSubmited  (GP_LeaderboardResult res) {
            DebugAPI.Instance.Log("Android_HandleActionScoreSubmited id: "+res.Leaderboard.Id);
        }
        #endregion
        #endregion 
        #endregion
        
        #region MobileNative
        #region HANDLERS
        /// <summary>
        /// Translates the library's YES and NO into EnumConfigs values for OnDialogComplete. Any
        /// other result is only logged, and no event is raised.
        /// </summary>
        private void OnDialogClose(MNDialogResult result) {
            DebugAPI.Instance.Log("NativeAPI OnDialogClose");
            
            switch(result) {
                case MNDialogResult.YES:
                    DebugAPI.Instance.Log("NativeAPI OnDialogClose: Yes button pressed");
                    OnDialogComplete.Invoke(EnumConfigs.DialogResultCode.YES);
                break;
                
                case MNDialogResult.NO:
                    DebugAPI.Instance.Log("NativeAPI OnDialogClose: No button pressed");
                    OnDialogComplete.Invoke(EnumConfigs.DialogResultCode.NO);
                break;
            }
        }

        /// <summary>
        /// Subscribers run before the close is logged.
        /// </summary>
        private void OnMessageClose() {
            OnMessageComplete.Invoke();
            DebugAPI.Instance.Log("NativeAPI OnMessageClose");
        }
        #endregion
        #endregion
        
        #region SHARE
        #region CO-ROUTINES
        /// <summary>
        /// Waits for the end of the frame so the finished frame can be read. It then copies the
        /// whole screen into an RGB24 texture without mipmaps, uploads it with Apply, and shares it
        /// with the message.
        /// </summary>
        private IEnumerator NativeShareScreenshotCoroutine(string title, string message) {
            yield return new WaitForEndOfFrame();
            
            int width = Screen.width;
            int height = Screen.height;
            Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
            tex.Apply();
                      
            UM_ShareUtility.ShareMedia (title, message, tex);
            DebugAPI.Instance.Log("NativeShareScreenshotCoroutine "+title);
            
            // The texture is created anew for each share and destroyed right after the share call
            // returns.
            Destroy (tex);
        }
        
        /// <summary>
        /// Captures the full screen the same way as NativeShareScreenshotCoroutine and passes only
        /// the title with the texture.
        /// </summary>
        private IEnumerator TwitterShareScreenshotCoroutine(string title) {
            yield return new WaitForEndOfFrame();
            
            int width = Screen.width;
            int height = Screen.height;
            Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
            tex.Apply();
                      
            UM_ShareUtility.TwitterShare (title, tex);
            DebugAPI.Instance.Log("TwitterShareScreenshotCoroutine "+title);
            
            Destroy (tex);
        }
        
        /// <summary>
        /// Same capture and cleanup, handed to the Facebook share call with the title.
        /// </summary>
        private IEnumerator FacebookShareScreenshotCoroutine(string title) {
            yield return new WaitForEndOfFrame();
            
            int width = Screen.width;
            int height = Screen.height;
            Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
            tex.Apply();
                      
            UM_ShareUtility.FacebookShare (title, tex);
            DebugAPI.Instance.Log("FacebookShareScreenshotCoroutine "+title);
            
            Destroy (tex);
        }
        #endregion
        #endregion
	}
}
