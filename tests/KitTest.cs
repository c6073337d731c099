using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The kit is started once for the run, as the example starts it. Each test then begins in
/// testScene, on Android and an unlisted device, with a fresh copy of example/RemoteConfig.json
/// whose leaderboard and achievement ids are new, and reads what the console printed.
/// </summary>
public abstract class KitTest : IDisposable
{
    static bool started;

    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly List<GameObject> sceneObjects = new List<GameObject>();

    protected readonly RemoteConfig Config;

    protected KitTest()
    {
        Config = JsonSerializer.Deserialize<RemoteConfig>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "RemoteConfig.json")), new JsonSerializerOptions { IncludeFields = true });
        Config.lblist.listlb[0].uid = "lb." + Guid.NewGuid();
        Config.aclist.listac[0].uid = "ac." + Guid.NewGuid();
        Application.platform = RuntimePlatform.Android;
        SystemInfo.deviceUniqueIdentifier = "unlisted-device";
        UM_GameServiceManager.Instance.SubmissionsToLose = 0;
        UM_InAppPurchaseManager.Instance.StorePays = false;
        Console.SetOut(output);
        GameAPI.Instance.setRemoteConfig(Config);
        if (!started)
        {
            started = true;
            new GameObject("PluginInit").AddComponent<PluginInit>();
            new GameObject("NativeInit").AddComponent<NativeInit>();
            new GameObject("PianoInit").AddComponent<PianoInit>();
            new GameObject("StartAppInit").AddComponent<StartAppInit>();
            EngineHost.RunFrame();
        }
        GameAPI.Instance.SetCanQuitGame(true);
        GameAPI.Instance.LoadLevel("testScene");
        EngineHost.QuitRequested = false;
        Output();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        sceneObjects.ForEach(UnityEngine.Object.Destroy);
    }

    /// <summary>
    /// What the console got since the last call.
    /// </summary>
    protected string Output()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>
    /// Adds the component to a new scene object at the "/A/B" path, made for this test alone.
    /// </summary>
    protected T Put<T>(string path) where T : Component
    {
        GameObject parent = null;
        foreach (string name in path.Trim('/').Split('/'))
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent?.transform);
            sceneObjects.Add(go);
            parent = go;
        }
        return parent.AddComponent<T>();
    }

    protected static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }
}
