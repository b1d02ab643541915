// Stand-in for the engine's GameObject: a named node with a Transform and components, found by name
// or path, active or not. Prefab assets (loaded by Resources or AssetBundle) live outside the scene:
// their components get no callbacks until they are instantiated.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> s_SceneObjects = new List<GameObject>();

        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_IsAsset;
        bool m_ActiveSelf = true;
        Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            m_IsAsset = isAsset;
            m_Transform = new Transform();
            m_Transform.Attach(this);
            m_Components.Add(m_Transform);
            if (!isAsset)
            {
                s_SceneObjects.Add(this);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public int layer { get; set; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_IsAsset || m_Destroyed)
                {
                    return false;
                }
                Transform parent = m_Transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            if (wasActive != activeInHierarchy)
            {
                NotifyActiveChanged(activeInHierarchy);
            }
        }

        // Runs Awake/OnEnable or OnDisable on this subtree after its activeInHierarchy changed.
        internal void NotifyActiveChanged(bool nowActive)
        {
            foreach (Component c in m_Components.ToArray())
            {
                if (c is Behaviour b)
                {
                    b.OnHierarchyActiveChanged(nowActive);
                }
            }
            foreach (Transform child in m_Transform.Children())
            {
                if (child.gameObject.m_ActiveSelf)
                {
                    child.gameObject.NotifyActiveChanged(nowActive);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            m_Components.Add(component);
            if (component is Behaviour b && activeInHierarchy)
            {
                b.OnHierarchyActiveChanged(true);
            }
            return component;
        }

        internal void RemoveComponent(Component component)
        {
            m_Components.Remove(component);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        // The components of the active objects of this tree.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            CollectInChildren(list);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list)
        {
            if (!m_ActiveSelf)
            {
                return;
            }
            list.AddRange(GetComponents<T>());
            foreach (Transform child in m_Transform.Children())
            {
                child.gameObject.CollectInChildren(list);
            }
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched here too; the engine's default call skips components
            // on inactive GameObjects.
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        // Finds an active object by name, or by a path "a/b/c" from a root object.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in s_SceneObjects.ToArray())
                {
                    if (root.m_Transform.parent == null && root.name == parts[0] && root.activeInHierarchy)
                    {
                        Transform found = root.m_Transform.Find(parts[1]);
                        if (found != null && found.gameObject.activeInHierarchy)
                        {
                            return found.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject go in s_SceneObjects.ToArray())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal static GameObject[] AllSceneObjects()
        {
            return s_SceneObjects.FindAll(go => !go.m_Destroyed).ToArray();
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            foreach (Transform child in m_Transform.Children())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component c in m_Components.ToArray())
            {
                if (c is Behaviour b && wasActive)
                {
                    b.OnHierarchyActiveChanged(false);
                }
                c.DestroyComponent();
            }
            m_Transform.parent = null;
            s_SceneObjects.Remove(this);
            base.DestroyNow();
        }

        // Deep copy of this tree into the scene, references between its own parts remapped, then
        // Awake/OnEnable as the engine does for a new instance.
        internal GameObject Clone()
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(map, null);
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component source && !(source is Transform))
                {
                    CopyFields(source, (Component)pair.Value, map);
                }
            }
            copy.name = name + "(Clone)";
            if (copy.activeInHierarchy)
            {
                copy.NotifyActiveChanged(true);
            }
            return copy;
        }

        GameObject CloneTree(Dictionary<object, object> map, Transform parent)
        {
            GameObject copy = new GameObject(name, false);
            copy.m_ActiveSelf = false;
            copy.layer = layer;
            copy.tag = tag;
            map[this] = copy;
            map[m_Transform] = copy.m_Transform;
            copy.m_Transform.CopyLocal(m_Transform);
            if (parent != null)
            {
                copy.m_Transform.SetParentQuiet(parent);
            }
            foreach (Component c in m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.Attach(copy);
                copy.m_Components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in m_Transform.Children())
            {
                child.gameObject.CloneTree(map, copy.m_Transform);
            }
            copy.m_ActiveSelf = m_ActiveSelf;
            return copy;
        }

        static void CopyFields(Component source, Component target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // The engine's Instantiate copies only serialized fields (public ones and
                    // private ones marked SerializeField), but here every writable instance field
                    // not marked NonSerialized is copied, private ones included.
                    if (f.IsInitOnly || f.IsNotSerialized)
                    {
                        continue;
                    }
                    f.SetValue(target, CopyValue(f.GetValue(source), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null)
            {
                return null;
            }
            if (map.TryGetValue(value, out object mapped))
            {
                return mapped;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is System.Collections.IList list && value.GetType().IsGenericType)
            {
                System.Collections.IList copy = (System.Collections.IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            // Any other object, such as an instance of a serializable class, is shared with the
            // source here, whereas the engine gives the copy its own instance; only arrays and
            // generic lists get new containers.
            return value;
        }
    }
}
