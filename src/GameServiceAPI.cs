/*
 * Picks a game service provider from the remote leaderboard and achievement lists. When that
 * provider is Game Center or Google Play Games, it initialises the native layer once and marks the
 * service ready. Every public call checks that ready flag: if it is not set, the call returns
 * early with no effect or 0, and otherwise it passes the request to the native layer. The same
 * lists also choose a provider icon from a sprite map kept by GameAPI, falling back to the Google
 * Play entry.
 */
using UnityEngine;
using System.Collections.Generic;
using VALDATEC.Native;

/// <summary>
/// Singleton class
/// Handle all game services request and result
/// Game Center
/// Google Play Game
/// etc...
/// </summary>
public class GameServiceAPI : VALDATECSingleton<GameServiceAPI>
{

    /// <summary>
    /// Set only after a supported provider is found, so while none is found each Init call reads
    /// the remote config again.
    /// </summary>
    private bool _isInit;

    void Awake() {}

	void Start () {}
	
	void Update () {}

    /// <summary>
    /// Initialize Game Service.
    /// </summary>
    public void Init()
    {        
        if (!_isInit)
        {
            EnumConfigs.ServiceProviderCode gameServiceProviderCode = GetGameServiceProvider();
            switch (gameServiceProviderCode)
            {
                case EnumConfigs.ServiceProviderCode.GOOGLEPLAYSERVICES:
                case EnumConfigs.ServiceProviderCode.GAMECENTER:
                    NativeAPI.Instance.Init();
                    _isInit = true;
                    break;
                default:
                    break;
            }
        }        
    }
    public bool IsInit()
    {
        return _isInit;
    }
      

    #region Private region

    EnumConfigs.ServiceProviderCode GetGameServiceProvider()
    { 
        string code = string.Empty;
        
        RemoteConfig remoteConfig = GameAPI.Instance.getRemoteConfig();
        RemoteConfig.LBList lbList = remoteConfig.getLBlist();
        RemoteConfig.ACList acList = remoteConfig.getAclist();

        // get service provider from leader board list
        if (lbList!=null && lbList.getListlb().Count>0)
        {
            // The first enabled entry ends the loop, and the provider comes from the list itself,
            // so entries only decide whether the list counts. A list with no enabled entry leaves
            // the code empty.
            foreach (var lb in lbList.getListlb())
            {
                if (!lb.isEnabled())
                    continue;

                code = lbList.getServiceprovider();
                break;
            }
        }

        // then ... get service provider from achievement list
        if (StringAPI.Instance.isEmpty(code) && acList!=null && acList.getListac().Count>0)
        {
            foreach (var ac in acList.getListac())
            {
                if (!ac.isEnabled())
                    continue;

                code = acList.getServiceprovider();
                break;
            }
        }

        // Matching ignores case, so a provider text of "gamecenter" returns GAMECENTER. Empty or
        // unrecognised text falls through to NONE.
        if (StringAPI.Instance.equalIgnoreCase(code, EnumConfigs.ServiceProviderCode.GAMECENTER.ToString()))
        {
            return EnumConfigs.ServiceProviderCode.GAMECENTER;
        }

        if (StringAPI.Instance.equalIgnoreCase(code, EnumConfigs.ServiceProviderCode.GOOGLEPLAYSERVICES.ToString()))
        {
            return EnumConfigs.ServiceProviderCode.GOOGLEPLAYSERVICES;
        }

        return EnumConfigs.ServiceProviderCode.NONE;
    }

    #endregion


    #region Public API region

    public void GameServiceShowUI()
    {
        if (!IsInit()) return;

        NativeAPI.Instance.GameServiceShowUI();
    }

    #endregion




    #region Achievement API region
    public void AchievementsReset()
    {
        if (!IsInit()) return;

        NativeAPI.Instance.AchievementsReset();        
    }

    /// <summary>
    /// Increments achievements using a pre-defined code
    /// </summary>
    /// <param name="acCode"></param>
    /// <param name="steps"></param>
    public void AchievementsIncrement(EnumConfigs.AchievementCode acCode, int steps)
    {
        if (!IsInit()) return;

        // Steps are passed through unchanged, with no range check here.
        NativeAPI.Instance.AchievementsIncrement(acCode, steps);
    }    

    #endregion


    #region Leader Board API region

    public long LeaderBoardsGetCurrentPlayerScore(EnumConfigs.LeaderBoardCode lbCode)
    {
        // Before Init succeeds this returns 0, which callers cannot tell apart from a real score
        // of 0. The rank call below behaves the same way.
        if (!IsInit()) return 0;

        return NativeAPI.Instance.LeaderBoardsGetCurrentPlayerScore(lbCode);
    }

    public void LeaderBoardsSubmitScore(EnumConfigs.LeaderBoardCode lbCode, long hiScore)
    {
        if (!IsInit()) return;

        NativeAPI.Instance.LeaderBoardsSubmitScore(lbCode, hiScore);
    }

    public int LeaderBoardsGetCurrentPlayerRank(EnumConfigs.LeaderBoardCode lbCode)
    {
        if (!IsInit()) return 0;

        return NativeAPI.Instance.LeaderBoardsGetCurrentPlayerRank(lbCode);
    }

    #endregion



    /// <summary>
    /// return sprite of supported gamer service provider, such as Game Center, Google PLay
    /// from SERVICE_CONFIG setup on Unity game object
    /// </summary>
    /// <returns></returns>
    public Sprite GetGameServiceSprite()
    {
        // Unlike the calls above, this does not check IsInit, and it reads the remote config and
        // the sprite map on each call.
        DebugAPI.Instance.Log("GameServiceAPI GetGameServiceSprite");

        RemoteConfig remoteConfig = GameAPI.Instance.getRemoteConfig();
        RemoteConfig.LBList lbList = remoteConfig.getLBlist();
        RemoteConfig.ACList acList = remoteConfig.getAclist();

        // find if sprite is declared  from leader board list
        Dictionary<string, Sprite> gameServiceSprites = GameAPI.Instance.getGameServiceSprites();
        if (lbList != null && lbList.getListlb().Count > 0)
        {
            foreach (var lb in lbList.getListlb())
            {
                if (!lb.isEnabled())
                    continue;
                // The key is the list's provider text in upper case, so "GameCenter" becomes
                // "GAMECENTER". Each enabled entry yields the same key, so later entries repeat
                // the same lookup.
                string code = lbList.getServiceprovider().ToUpper();
                Sprite sprite = null;
                if (gameServiceSprites.ContainsKey(code))
                {
                    sprite = gameServiceSprites[code];
                }
                // A key that is present with a null sprite counts as not found, and the search
                // continues.
                if (sprite != null)
                {
                    DebugAPI.Instance.Log("GameServiceAPI GetGameServiceSprite code:" + code);
                    return sprite;
                }
            }
        }

        // then... find if sprite is declared from achievement list
        if (acList != null && acList.getListac().Count > 0)
        {
            // Reached only when the leaderboard list gave no sprite; the lookup works the same
            // way.
            foreach (var ac in acList.getListac())
            {
                if (!ac.isEnabled())
                    continue;
                string code = acList.getServiceprovider().ToUpper();
                Sprite sprite = null;
                if (gameServiceSprites.ContainsKey(code))
                {
                    sprite = gameServiceSprites[code];
                }
                if (sprite != null)
                {
                    DebugAPI.Instance.Log("GameServiceAPI GetGameServiceSprite code:" + code);
                    return sprite;
                }
            }
        }

        // finally , get default google play service provider
        DebugAPI.Instance.Log("GameServiceAPI GetGameServiceSprite get default GOOGLEPLAYSERVICES ");
        // The map must hold the Google Play key under the enum's exact name, because the indexer
        // throws KeyNotFoundException when that key is absent.
        return gameServiceSprites[EnumConfigs.ServiceProviderCode.GOOGLEPLAYSERVICES.ToString()];        
    }
}
