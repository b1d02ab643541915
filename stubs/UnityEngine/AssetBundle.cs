// Stand-in for the engine's AssetBundle: a zip of asset files (the same kinds of file as under
// Resources), loaded by entry path, by path without extension or by file name.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();

        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(byte[] zip)
        {
            using (ZipArchive archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.Name.Length == 0)
                    {
                        continue;
                    }
                    using (MemoryStream bytes = new MemoryStream())
                    {
                        using (Stream stream = entry.Open())
                        {
                            stream.CopyTo(bytes);
                        }
                        m_Entries[entry.FullName] = bytes.ToArray();
                    }
                }
            }
            // Unlike the engine, which refuses a second load of a bundle already loaded and
            // returns null, this stub loads the same bundle again and lists both.
            s_Loaded.Add(this);
        }

        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? LoadFromMemory(File.ReadAllBytes(path)) : null;
        }

        internal static AssetBundle LoadFromMemory(byte[] bytes)
        {
            try
            {
                return new AssetBundle(bytes);
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        string FindEntry(string name)
        {
            foreach (string entry in m_Entries.Keys)
            {
                string withoutExtension = Path.ChangeExtension(entry, null);
                if (string.Equals(entry, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(withoutExtension, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileName(withoutExtension), name, StringComparison.OrdinalIgnoreCase))
                {
                    return entry;
                }
            }
            return null;
        }

        Object LoadEntry(string entry)
        {
            if (!m_Assets.TryGetValue(entry, out Object asset))
            {
                asset = AssetLoader.FromBytes(Path.GetFileName(entry), m_Entries[entry]);
                m_Assets[entry] = asset;
            }
            return asset;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            string entry = FindEntry(name);
            return entry == null ? null : AssetLoader.AsType(LoadEntry(entry), typeof(T)) as T;
        }

        public Object[] LoadAllAssets()
        {
            List<Object> assets = new List<Object>();
            foreach (string entry in m_Entries.Keys)
            {
                assets.Add(LoadEntry(entry));
            }
            return assets.ToArray();
        }

        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles()
        {
            return s_Loaded.ToArray();
        }

        // Scene files (".unity") in loaded bundles can be opened by SceneManager.
        internal static bool HasScene(string sceneName)
        {
            foreach (AssetBundle bundle in s_Loaded)
            {
                foreach (string entry in bundle.m_Entries.Keys)
                {
                    if (entry.EndsWith(".unity", StringComparison.OrdinalIgnoreCase) && Path.GetFileNameWithoutExtension(entry) == sceneName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            // An unloaded bundle is a destroyed object, whose methods the engine refuses.
            if (m_Destroyed)
            {
                throw new NullReferenceException("The asset bundle has been unloaded");
            }
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in m_Assets.Values)
                {
                    asset.DestroyNow();
                }
            }
            m_Assets.Clear();
            s_Loaded.Remove(this);
            DestroyNow();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Additive = 1,
    }

    // Scenes are not rebuilt here: loading or unloading one changes nothing in the object tree. The
    // names of the open scenes are kept, and unloading one that is not open throws, as the engine does.
    public static class SceneManager
    {
        static readonly List<string> s_Open = new List<string>();

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // The name is kept even when no loaded bundle holds that scene; the engine instead
            // logs an error and opens nothing.
            s_Open.Add(sceneName);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (!s_Open.Remove(sceneName))
            {
                throw new ArgumentException("Scene to unload is invalid");
            }
            return new AsyncOperation();
        }
    }
}
