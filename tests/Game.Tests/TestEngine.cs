using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the engine stand-in for one test on a fresh copy of the shipped data (Assets/) and a fresh
/// persistent folder; tests change files with Write and start the program with StartApp.
/// </summary>
public static class TestEngine
{
    public static string DataFolder { get; private set; }

    public static string RepoRoot
    {
        get
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }
    }

    public static void Start()
    {
        EngineHost.Shutdown();
        string root = Path.Combine(Path.GetTempPath(), "game_tests", Guid.NewGuid().ToString("N"));
        DataFolder = Path.Combine(root, "Assets");
        CopyFolder(Path.Combine(RepoRoot, "Assets"), DataFolder);
        EngineHost.Setup(DataFolder, Path.Combine(root, "persistent"));
    }

    static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
        foreach (string dir in Directory.GetDirectories(from))
        {
            CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    // Writes a file under the data folder (e.g. "Resources/ui/panel.prefab").
    public static string Write(string relativePath, string text)
    {
        string path = Path.Combine(DataFolder, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    // The first scene as the host lays it out, with AppMain started (one frame run).
    public static AppMain StartApp()
    {
        Scene.Create();
        AppMain app = new GameObject("app_main").AddComponent<AppMain>();
        Frames(1);
        return app;
    }

    // Runs a Lua chunk in the program's Lua environment and gives its first result.
    public static object Lua(string chunk)
    {
        object[] results = LuaService.Get().GetLuaEnv().DoString(chunk);
        return results != null && results.Length > 0 ? results[0] : null;
    }

    public static void Frames(int count, float step = 1f / 30f)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame(step);
        }
    }
}
