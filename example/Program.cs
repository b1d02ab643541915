using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The host: plays the engine's part. It points the engine stand-in at the data folder, creates the
/// GameObjects the first scene holds, adds AppMain, runs the frames and quits.
/// Usage: example [dataFolder (default Assets/)] [frames (default 120)]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string dataFolder = args.Length > 0 ? args[0] : "Assets/";
        int frames = args.Length > 1 ? int.Parse(args[1]) : 120;
        EngineHost.Setup(dataFolder, Path.Combine(Path.GetTempPath(), "game_example_persistent"));

        Scene.Create();
        GameObject main = new GameObject("app_main");
        main.AddComponent<AppMain>();

        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame(1f / 30f);
        }
        EngineHost.Shutdown();
        Console.WriteLine("example: ran {0} frames", frames);
        return 0;
    }
}
