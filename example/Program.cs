using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The host: plays the engine's part. It points the engine stand-in at the data folder, gives the
/// device a position, creates the GameObjects the first scene holds, adds AppMain, runs the frames
/// and quits. Once the app has started it runs the README's example scripts (example/demo.lua,
/// example/demo/*.lua) in the app's Lua environment and steps them each frame.
/// Usage: example [dataFolder (default Assets/)] [frames (default 900)]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string dataFolder = args.Length > 0 ? args[0] : "Assets/";
        int frames = args.Length > 1 ? int.Parse(args[1]) : 900;
        string demoFolder = Path.Combine(AppContext.BaseDirectory, "demo");
        // Each run starts as a fresh install.
        string persistentFolder = Path.Combine(Path.GetTempPath(), "game_example_persistent");
        if (Directory.Exists(persistentFolder))
        {
            Directory.Delete(persistentFolder, true);
        }
        EngineHost.Setup(dataFolder, persistentFolder);
        Input.SetLocation(new double[] { 116.397, 39.909 });

        Scene.Create();
        GameObject main = new GameObject("app_main");
        main.AddComponent<AppMain>();

        EngineHost.Frame(1f / 30f);
        LuaService.Get().DoString(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "demo.lua")), "demo");
        string[] demoFiles = Directory.GetFiles(demoFolder, "*.lua");
        Array.Sort(demoFiles, StringComparer.Ordinal);
        foreach (string file in demoFiles)
        {
            LuaService.Get().DoString(File.ReadAllText(file), Path.GetFileName(file));
        }
        for (int i = 1; i < frames; i++)
        {
            EngineHost.Frame(1f / 30f);
            LuaService.Get().DoString("if DemoUpdate then DemoUpdate() end", "host");
        }
        EngineHost.Shutdown();
        Console.WriteLine("example: ran {0} frames", frames);
        return 0;
    }
}
