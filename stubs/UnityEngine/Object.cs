// Stand-in for the engine's base object (UnityEngine.Object): names, destroy (deferred to the end of
// the frame, as the engine does), instantiate (a deep copy of a GameObject tree) and the engine's
// "destroyed objects equal null" rule.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextInstanceID = 1;
        readonly int m_InstanceID = s_NextInstanceID++;
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", name, GetType().FullName);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        // Called when the object goes away for good.
        internal virtual void DestroyNow()
        {
            m_Destroyed = true;
        }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                EngineHost.QueueDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                obj.DestroyNow();
            }
        }

        /// <summary>
        /// Does nothing here; the engine marks the object so that loading a new scene does not
        /// destroy it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                return go.Clone();
            }
            if (original is Component component)
            {
                GameObject copy = component.gameObject.Clone();
                return copy.GetComponent(component.GetType());
            }
            // Only GameObjects and components are copied here, and any other object throws; the
            // engine also copies assets such as materials and ScriptableObjects.
            throw new ArgumentException("Instantiate: unsupported object " + original);
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.AllSceneObjects())
            {
                Component c = go.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }
    }
}
