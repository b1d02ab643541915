using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the engine stand-in on a fresh data folder (Resources/, StreamingAssets/) and a fresh
/// persistent folder for one test; files are written into them with Write.
/// </summary>
public static class TestEngine
{
    public static string DataFolder { get; private set; }

    public static void Start()
    {
        EngineHost.Shutdown();
        string root = Path.Combine(Path.GetTempPath(), "game_tests", Guid.NewGuid().ToString("N"));
        DataFolder = Path.Combine(root, "Assets");
        Directory.CreateDirectory(Path.Combine(DataFolder, "Resources"));
        Directory.CreateDirectory(Path.Combine(DataFolder, "StreamingAssets"));
        EngineHost.Setup(DataFolder, Path.Combine(root, "persistent"));
    }

    // Writes a file under the data folder (e.g. "Resources/ui/panel.prefab").
    public static string Write(string relativePath, string text)
    {
        string path = Path.Combine(DataFolder, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    public static void Frames(int count, float step = 1f / 30f)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame(step);
        }
    }
}
