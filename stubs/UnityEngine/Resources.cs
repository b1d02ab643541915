// Stand-in for the engine's Resources and TextAsset: assets are files under {dataPath}/Resources,
// loaded by their path without extension. A ".prefab" file is a small text file naming the child
// paths of a GameObject and the component types on each (a field holding a GameObject or component
// names a part declared before it by its child path); any other file is a TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(m_Bytes); }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(folder))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(folder))
            {
                if (Path.GetFileNameWithoutExtension(file) != name)
                {
                    continue;
                }
                if (!s_Loaded.TryGetValue(file, out Object asset) || asset == null)
                {
                    asset = AssetLoader.FromBytes(Path.GetFileName(file), File.ReadAllBytes(file));
                    s_Loaded[file] = asset;
                }
                Object result = AssetLoader.AsType(asset, type);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            // Only forgets the cached copy, so the next Load reads the file again and returns a
            // new object, while the object passed in stays usable. The engine frees the asset's
            // memory and does not accept GameObjects, which are dropped from the cache here like
            // any other asset.
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(s_Loaded))
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                {
                    s_Loaded.Remove(pair.Key);
                }
            }
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Unloads nothing, unlike the engine, which frees the assets that nothing references
            // any more.
            return new AsyncOperation();
        }
    }

    // Turns an asset file (from the Resources folder or a bundle) into an engine object.
    internal static class AssetLoader
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static Object FromBytes(string fileName, byte[] bytes)
        {
            Object asset;
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".prefab":
                    asset = LoadPrefab(Path.GetFileNameWithoutExtension(fileName), Encoding.UTF8.GetString(bytes));
                    break;
                case ".wav":
                    asset = AudioClip.FromWav(bytes);
                    break;
                case ".png":
                    // Art is not decoded: a blank texture of the image's size (from its header).
                    asset = new Texture2D(ReadBigEndian(bytes, 16), ReadBigEndian(bytes, 20), TextureFormat.RGBA32, false);
                    break;
                default:
                    asset = new TextAsset(bytes);
                    break;
            }
            asset.name = Path.GetFileNameWithoutExtension(fileName);
            return asset;
        }

        static int ReadBigEndian(byte[] bytes, int offset)
        {
            return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
        }

        // The asset itself if it is of the asked type, or the asked component on a prefab's root.
        internal static Object AsType(Object asset, Type type)
        {
            if (type.IsInstanceOfType(asset))
            {
                return asset;
            }
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type))
            {
                return go.GetComponent(type);
            }
            return null;
        }

        // Each line: "child/path: TypeA, TypeB(field=value; field=value)"; "." or nothing before the
        // colon is the root. Lines starting with '#' are comments.
        static GameObject LoadPrefab(string name, string text)
        {
            GameObject root = new GameObject(name, true);
            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int colon = line.IndexOf(':');
                string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                Transform node = root.transform;
                if (path != "." && path != "")
                {
                    foreach (string part in path.Split('/'))
                    {
                        Transform child = node.Find(part);
                        if (child == null)
                        {
                            child = new GameObject(part, true).transform;
                            child.SetParentQuiet(node);
                        }
                        node = child;
                    }
                }
                if (colon >= 0)
                {
                    foreach (string spec in SplitComponents(line.Substring(colon + 1)))
                    {
                        AddPrefabComponent(node.gameObject, spec, root.transform);
                    }
                }
            }
            return root;
        }

        static IEnumerable<string> SplitComponents(string text)
        {
            int depth = 0, start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || (text[i] == ',' && depth == 0))
                {
                    string spec = text.Substring(start, i - start).Trim();
                    if (spec.Length > 0)
                    {
                        yield return spec;
                    }
                    start = i + 1;
                }
                else if (text[i] == '(')
                {
                    depth++;
                }
                else if (text[i] == ')')
                {
                    depth--;
                }
            }
        }

        static void AddPrefabComponent(GameObject go, string spec, Transform root)
        {
            int paren = spec.IndexOf('(');
            string typeName = (paren < 0 ? spec : spec.Substring(0, paren)).Trim();
            Type type = FindType(typeName);
            if (type == null)
            {
                throw new InvalidDataException("prefab component type not found: " + typeName);
            }
            Component component = go.GetComponent(type);
            if (component == null || component.GetType() != type)
            {
                component = (Component)Activator.CreateInstance(type, true);
                component.Attach(go);
                go.m_Components.Add(component);
            }
            if (paren < 0)
            {
                return;
            }
            string values = spec.Substring(paren + 1, spec.LastIndexOf(')') - paren - 1);
            foreach (string assignment in values.Split(';'))
            {
                int eq = assignment.IndexOf('=');
                if (eq > 0)
                {
                    SetMember(component, assignment.Substring(0, eq).Trim(), assignment.Substring(eq + 1).Trim(), root);
                }
            }
        }

        static void SetMember(object target, string member, string text, Transform root)
        {
            Type type = target.GetType();
            FieldInfo field = type.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
            {
                field.SetValue(target, Convert(text, field.FieldType, root));
                return;
            }
            PropertyInfo property = type.GetProperty(member, BindingFlags.Instance | BindingFlags.Public);
            if (property == null)
            {
                throw new InvalidDataException("prefab member not found: " + type.Name + "." + member);
            }
            property.SetValue(target, Convert(text, property.PropertyType, root));
        }

        static object Convert(string text, Type type, Transform root)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Transform part = text == "." ? root : root.Find(text);
                Object value = part == null ? null : type == typeof(GameObject) ? part.gameObject : part.GetComponent(type);
                if (value == null)
                {
                    throw new InvalidDataException("prefab reference not found: " + text + " (" + type.Name + ")");
                }
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(string))
            {
                return text;
            }
            if (type == typeof(string[]))
            {
                return text.Split('|');
            }
            // A material is named by its shader; a vector by its components ("x y z w").
            if (type == typeof(Material))
            {
                return new Material(Shader.Find(text));
            }
            if (type == typeof(Vector4))
            {
                float[] v = Array.ConvertAll(text.Split(' ', StringSplitOptions.RemoveEmptyEntries), c => float.Parse(c, CultureInfo.InvariantCulture));
                return new Vector4(v[0], v[1], v[2], v[3]);
            }
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found))
            {
                return found;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type t in assembly.GetTypes())
                {
                    if ((t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t))
                    {
                        s_Types[name] = t;
                        return t;
                    }
                }
            }
            return null;
        }
    }
}
