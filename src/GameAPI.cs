/*
 * Holds game-wide services on a singleton: scene loading, the Escape-key quit rule, opening URLs
 * by platform, and writing remote-config text into the loaded scene. Init must run before the
 * scene table and service sprites are filled; until then Update finds no scenes and never quits.
 * Update and UpdateGOFromConfig both match the loaded level name case-insensitively through
 * StringAPI. The remote config, player info and quit flag are plain values that other code sets
 * and reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameAPI : VALDATECSingleton<GameAPI> {
    PlayerInfos playerinfos;

    [SerializeField]
    RemoteConfig remoteConfig = new RemoteConfig();

    List<BasePlugin> listPlugins = new List<BasePlugin>();

    /// <summary>
    /// Keyed by the ToString name of a service provider code, e.g. "GAMECENTER".
    /// </summary>
    Dictionary<String, Sprite> GameServiceSprites = new Dictionary<String, Sprite>();

    List<GameScene> listGameScene = new List<GameScene>();

    /// <summary>
    /// Starts true; when false, Escape never quits, even in a quit scene.
    /// </summary>
    private bool canQuitGame = true;

    public GameAPI() {
    }

    /// <summary>
    /// Each Init step clears its collection before filling it, so Init can run more than once
    /// without duplicates.
    /// </summary>
    public void Init() {
        InitListPlugins();
        InitGameServiceSprites();
        InitListGameScenes();
    }

	void Awake () {

	}
	
	void Start () {
    }

	void Update () {
        // Quits only when the loaded level equals one of any scene's quit-scene names and
        // canQuitGame is true.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            foreach (var gameScene in listGameScene) {
                foreach (var quitScene in gameScene.GetListQuitScene()) {
                    // equalIgnoreCase returns false for empty names, so an empty level name or
                    // quit entry never matches.
                    if (StringAPI.Instance.equalIgnoreCase(Instance.GetLoadedLevelName(), quitScene)){
                        if (canQuitGame) {
                            Instance.Quit();
                        }
                    }
                }
            }
        }
    }

    public void OpenURL(String url) {
        if (StringAPI.Instance.isEmpty(url)) {
            DebugAPI.Instance.LogError("GameAPI OpenURL(null)");
            return;
        }
        // iOS and Android go through the native layer; every other platform uses
        // Application.OpenURL.
        switch (Application.platform) {
            case RuntimePlatform.IPhonePlayer: {
                VALDATEC.Native.NativeAPI.Instance.OpenUrl(url);
                break;
            }
            case RuntimePlatform.Android: {
                VALDATEC.Native.NativeAPI.Instance.OpenUrl(url);
                break;
            }
            default: {
                Application.OpenURL(url);
                break;
            }
        }
    }

    public void Quit() {
        Application.Quit();
    }

    public void LoadLevel(string sceneName) {
        if (StringAPI.Instance.isEmpty(sceneName)) {
            DebugAPI.Instance.LogError("GameAPI LoadLevel(null)");
            return;
        }
        Application.LoadLevel(sceneName);
    }

    public String GetLoadedLevelName() {
        return Application.loadedLevelName;
    }

    /// <summary>
    /// Applies only changes of type "TEXT" whose scene equals the loaded level. An exception
    /// anywhere is logged and ends the loop, so any remaining changes are skipped.
    /// </summary>
    public void UpdateGOFromConfig() {
        try {
            RemoteConfig remoteConfig = Instance.getRemoteConfig();
            if (remoteConfig.getChangelist() != null && remoteConfig.getChangelist().getListchange().Count > 0) {
                foreach (RemoteConfig.Change change in remoteConfig.getChangelist().getListchange()) {
                    if (StringAPI.Instance.equalIgnoreCase(change.getType(), "TEXT") && StringAPI.Instance.equalIgnoreCase(Instance.GetLoadedLevelName(), change.getScene())) {
                        ProcessText(change);
                    }
                }
            }
        }catch(Exception e){
            DebugAPI.Instance.LogError("GameAPI UpdateGOFromConfig() Exception: " + e.Message);
        }
    }

    /// <summary>
    /// Tries a TextMesh first; if that throws, for example because no object is found at the path
    /// or it has no TextMesh, it falls back to a UI Text and logs a warning at each failure.
    /// </summary>
    void ProcessText(RemoteConfig.Change change) {
        GameObject go = GameObject.Find(change.getPath());
        try {
            go.GetComponent<TextMesh>().text = change.getValue();
        } catch (Exception e) {
            DebugAPI.Instance.LogWarning("GameAPI TextMesh Exception: " + e.Message);
            try {
                go.GetComponent<UnityEngine.UI.Text>().text = change.getValue();
            } catch (Exception e1) {
                DebugAPI.Instance.LogWarning("GameAPI Text Exception: " + e1.Message);
            }
        }
    }

    void InitListGameScenes() {
        listGameScene.Clear();
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.INFINITYRUNNERGAME2D, "C#"));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.FRUITLINK, "welcome"));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.TESTGAME, "testScene"));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.GUITAR, "GuitarUnity"));
        // The third argument gives this game's quit-scene list, which Update checks.
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.JEWELSTAR3, "Loading", new List<String>(){"HomeScene"}));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.BERRY3, "Demo"));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.JELLY3, "main"));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.HIDDEN, "CSMainMenu"));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.PRISONRUN, "Scene_1"));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.ROADCROSSING, "CS_StartMenu"));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.RANGERVSDINO, "SpalshScreen", new List<String>(){"Mainmenu"}));
        listGameScene.Add(new GameScene(EnumConfigs.GameTypeCode.PIANO, "PianoScene2"));
    }

    void InitGameServiceSprites() {
        // Dictionary.Add throws on a duplicate key, so without this Clear a second Init would
        // fail.
        GameServiceSprites.Clear();
        GameServiceSprites.Add(EnumConfigs.ServiceProviderCode.GAMECENTER.ToString(), Resources.Load<Sprite>("NDTgameKitIcon"));
        GameServiceSprites.Add(EnumConfigs.ServiceProviderCode.GOOGLEPLAYSERVICES.ToString(), Resources.Load<Sprite>("NDTgameServiceIcon"));
    }

    void InitListPlugins() {
        
    }

    public List<BasePlugin> getListPlugins() {
        return listPlugins;
    }

    public void setRemoteConfig(RemoteConfig rc) {
        remoteConfig = rc;
    }

    public RemoteConfig getRemoteConfig() {
        return remoteConfig;
    }

    public Dictionary<String, Sprite> getGameServiceSprites() {
        return GameServiceSprites;
    }

    public List<GameScene> GetListGameScene() {
        return listGameScene;
    }

    public void SetCanQuitGame(bool p) {
        if (p != canQuitGame) {
            this.canQuitGame = p;
        }
    }
    public bool GetCanQuitGame() {
        return this.canQuitGame;
    }

    public void SetPlayerInfos(PlayerInfos p) {
        this.playerinfos = p;
    }

    public PlayerInfos GetPlayerInfos() {
        return this.playerinfos;
    }
}
