// Plays the engine's part for the kit: hands the remote config to GameAPI, loads the first scene,
// adds the kit's starters to scene objects and runs frames.
//   dotnet run --project example -- [remote config JSON file] [first scene]
// One frame runs at start, then one frame for each line read from standard input, with the back
// key pressed in it; the run ends when the game quits or input ends.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string configPath = args.Length > 0 ? args[0] : Path.Combine("example", "RemoteConfig.json");
        string firstScene = args.Length > 1 ? args[1] : "testScene";

        JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        GameAPI.Instance.setRemoteConfig(JsonSerializer.Deserialize<RemoteConfig>(File.ReadAllText(configPath), options));

        Application.LoadLevel(firstScene);
        new GameObject("PluginInit").AddComponent<PluginInit>();
        new GameObject("NativeInit").AddComponent<NativeInit>();
        new GameObject("PianoInit").AddComponent<PianoInit>();
        new GameObject("StartAppInit").AddComponent<StartAppInit>();

        EngineHost.RunFrame();
        while (!EngineHost.QuitRequested && Console.ReadLine() != null)
        {
            EngineHost.PressKey(KeyCode.Escape);
            EngineHost.RunFrame();
        }
    }
}
