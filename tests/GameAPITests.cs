/*
 * Exercises the kit's game-level facade through the KitTest fixture, which puts every test in
 * testScene on Android with a fresh config copy and an empty console capture. Each test drives a
 * facade call (logging, back key, scene loading, link opening, remote text changes, settings or
 * string helpers) and asserts on scene objects, engine flags or the printed lines. EngineHost runs
 * frames on demand, so key presses and frame-end work only take effect after RunFrame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using VALDATEC.Native;
using VALDATEC.PluginManager;
using Xunit;

/// <summary>
/// The fixture starts the kit only once per run and tests run one at a time, so any platform,
/// device or config field a test sets lasts only until the next test's constructor resets it.
/// </summary>
public class GameAPITests : KitTest
{
    [Fact]
    public void StartingTheKitBringsUpEachApiOnceWithAdsGameServicesAndAnalytics()
    {
        // Each of these singletons must exist as exactly one component on an object named with the
        // kit prefix plus its type.
        Type[] apis = { typeof(GameAPI), typeof(PluginManagerAPI), typeof(AdAPI), typeof(ShareAPI), typeof(DialogAPI), typeof(GameServiceAPI), typeof(IAPAPI), typeof(NativeAPI) };
        foreach (Type api in apis)
        {
            // Joining a Type to a string uses Type.ToString, the full name with namespace, so a
            // type in namespace N is looked for on "[VALDATEC]N.Type"; the name filter leaves out
            // instances a test adds under its own name.
            UnityEngine.Object[] named = Array.FindAll(UnityEngine.Object.FindObjectsOfType(api), o => ((Component) o).gameObject.name == "[VALDATEC]" + api);
            // Single fails both when startup created no such object and when it created a
            // duplicate.
            Assert.Single(named);
        }
        Assert.True(UM_AdManager._IsInited);
        Assert.True(GameServiceAPI.Instance.IsInit());
        Assert.Equal(UM_ConnectionState.CONNECTED, UM_GameServiceManager.Instance.ConnectionSate);
        Assert.Equal("Local Player", GameAPI.Instance.GetPlayerInfos().getName());
        Assert.NotNull(GoogleAnalytics.TrackingId);
    }

    [Fact]
    public void LogsReachTheConsoleOnlyOnAListedDeviceOrInDevelopment()
    {
        // The config file's game status lets logs through even on the fixture's unlisted device,
        // and each line gets the kit prefix and ">".
        DebugAPI.Instance.Log("in development");
        Assert.Contains("[VALDATEC]>in development", Output());

        // Changing the status on the shared config object takes effect on the next call, and
        // warnings are held back like logs.
        Config.game.status = "production";
        DebugAPI.Instance.LogWarning("released");
        Assert.Equal("", Output());

        // A device identifier on the config's device list lets output through despite production
        // status; errors pass the same check.
        SystemInfo.deviceUniqueIdentifier = "5479f024-2250-5c2f-ac1b-741f9ea44ce9";
        DebugAPI.Instance.LogError("on a listed device");
        Assert.Contains("[VALDATEC]>on a listed device", Output());
    }

    [Fact]
    public void TheBackKeyQuitsOnlyFromAQuitSceneWhileQuittingIsAllowed()
    {
        // Scene names are matched ignoring case, so TESTSCENE quits like testScene, while Loading
        // is not a quit scene.
        Assert.True(BackKeyQuits("TESTSCENE"));
        Assert.True(BackKeyQuits("HomeScene"));
        Assert.False(BackKeyQuits("Loading"));

        // The helper's key press was used up by its own frame, so a later frame with no press must
        // not request a quit.
        GameAPI.Instance.LoadLevel("testScene");
        EngineHost.RunFrame();
        Assert.False(EngineHost.QuitRequested);

        // With quitting turned off, even a quit scene ignores the key; the fixture turns it back
        // on for the next test.
        GameAPI.Instance.SetCanQuitGame(false);
        Assert.False(BackKeyQuits("testScene"));
    }

    /// <summary>
    /// Clears the flag first so each call reports only its own frame, then loads the scene, queues
    /// Escape and runs one frame.
    /// </summary>
    bool BackKeyQuits(string scene)
    {
        EngineHost.QuitRequested = false;
        GameAPI.Instance.LoadLevel(scene);
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.RunFrame();
        return EngineHost.QuitRequested;
    }

    [Fact]
    public void ScenesLoadLinksOpenThroughThePlatformAndTheGameQuits()
    {
        // Loading is synchronous: the new name is reported without running a frame.
        GameAPI.Instance.LoadLevel("HomeScene");
        Assert.Equal("HomeScene", GameAPI.Instance.GetLoadedLevelName());

        // On Android, the fixture's platform, links go through the native layer, which logs the
        // call.
        GameAPI.Instance.OpenURL("https://example.com/rate");
        Assert.Contains("NativeAPI OpenUrl(https://example.com/rate)", Output());

        // On a desktop player the link opens through Application instead, and the native layer is
        // not touched.
        Application.platform = RuntimePlatform.LinuxPlayer;
        GameAPI.Instance.OpenURL("https://example.com/rate");
        string printed = Output();
        Assert.Contains("Application: open https://example.com/rate", printed);
        Assert.DoesNotContain("NativeAPI", printed);

        // Quit raises the engine's quit flag at once, without waiting for a frame.
        GameAPI.Instance.Quit();
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void AnEmptySceneNameOrUrlIsLoggedAndDropped()
    {
        // An empty name is logged as null and the call returns early, so the fixture's testScene
        // stays loaded; a null link likewise opens nothing.
        GameAPI.Instance.LoadLevel("");
        GameAPI.Instance.OpenURL(null);

        string printed = Output();
        Assert.Equal("testScene", GameAPI.Instance.GetLoadedLevelName());
        Assert.Contains("GameAPI LoadLevel(null)", printed);
        Assert.Contains("GameAPI OpenURL(null)", printed);
        // ": open" is part of the Application message, so its absence shows neither path opened a
        // link.
        Assert.DoesNotContain(": open", printed);
    }

    [Fact]
    public void RemoteTextChangesOfTheLoadedSceneAreWritten()
    {
        // The fixture's config copy holds a change for this path whose value is the expected text;
        // the object has to exist before the update looks it up.
        TextMesh title = Put<TextMesh>("/Canvas/Title");

        // Changes are written synchronously, with no frame needed.
        GameAPI.Instance.UpdateGOFromConfig();

        Assert.Equal("Welcome back", title.text);
    }

    [Fact]
    public void RemoteTextGoesToTheTextMeshFirstAndSkipsOtherScenesTypesAndMissingObjects()
    {
        // One object with both components checks precedence: the TextMesh takes the value and the
        // Text stays unset.
        TextMesh mesh = Put<TextMesh>("/Board/Both");
        Text behindMesh = mesh.gameObject.AddComponent<Text>();
        Text label = Put<Text>("/Board/Label");
        TextMesh otherScene = Put<TextMesh>("/Board/Other");
        // Clearing the entries from the file leaves only the five below to apply.
        Config.changelist.listchange.Clear();
        // Scene and type are compared ignoring case, so this entry still applies in testScene.
        Config.changelist.listchange.Add(new RemoteConfig.Change { scene = "TESTSCENE", type = "text", path = "/Board/Both", value = "mesh" });
        // A missing path logs a warning and processing carries on to the later entries.
        Config.changelist.listchange.Add(new RemoteConfig.Change { scene = "testScene", type = "TEXT", path = "/Board/Missing", value = "lost" });
        Config.changelist.listchange.Add(new RemoteConfig.Change { scene = "testScene", type = "TEXT", path = "/Board/Label", value = "ui" });
        // Entries for another scene are skipped, so this mesh is never written.
        Config.changelist.listchange.Add(new RemoteConfig.Change { scene = "HomeScene", type = "TEXT", path = "/Board/Other", value = "home" });
        // A non-text type is not written as text, so the label keeps "ui" from the entry before
        // it.
        Config.changelist.listchange.Add(new RemoteConfig.Change { scene = "testScene", type = "IMAGE", path = "/Board/Label", value = "image" });

        GameAPI.Instance.UpdateGOFromConfig();

        Assert.Equal("mesh", mesh.text);
        Assert.Null(behindMesh.text);
        Assert.Equal("ui", label.text);
        Assert.Null(otherScene.text);
        Assert.Contains("Warning: [VALDATEC]>GameAPI Text Exception", Output());
    }

    [Fact]
    public void PianoInitAsksForABannerAtTheTop()
    {
        // Adding the component alone, without a frame, requests a top-centred banner; the digits
        // match whatever banner number is assigned.
        Put<PianoInit>("PianoInit");

        Assert.Matches("AdMob: banner \\d+ shown at UpperCenter", Output());
    }

    [Fact]
    public void SettingsAreTheirAssetElseABlankOneCached()
    {
        // Each settings singleton hands back the same object on every read, and a blank StartApp
        // settings object defaults to auto-rotation.
        Assert.NotNull(NativeSettings.Instance);
        Assert.Same(NativeSettings.Instance, NativeSettings.Instance);
        Assert.Same(PianoSettings.Instance, PianoSettings.Instance);
        Assert.Equal(ScreenOrientation.AutoRotation, StartAppSettings.Instance.ScreenOrientation);
        Assert.Same(StartAppSettings.Instance, StartAppSettings.Instance);
    }

    [Fact]
    public void StringsCompareIgnoringCaseAndEmptyNeverEquals()
    {
        // Case is ignored but length must match; empty and null strings never count as equal, not
        // even to themselves, while isEmpty treats null as empty.
        Assert.True(StringAPI.Instance.equalIgnoreCase("Loading", "loading"));
        Assert.False(StringAPI.Instance.equalIgnoreCase("Loading", "Loadings"));
        Assert.False(StringAPI.Instance.equalIgnoreCase("", ""));
        Assert.False(StringAPI.Instance.equalIgnoreCase(null, null));
        Assert.True(StringAPI.Instance.isEmpty(null));
    }
}
