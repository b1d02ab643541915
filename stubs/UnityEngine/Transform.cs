// Stand-in for the engine's Transform: the parent/child hierarchy (find by name or path, children by
// index) and local position, rotation and scale composed into world values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform m_Parent;
        readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get; set; } = Vector3.zero;

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        internal IEnumerable<Transform> Children()
        {
            return m_Children.ToArray();
        }

        internal void CopyLocal(Transform source)
        {
            localPosition = source.localPosition;
            localRotation = source.localRotation;
            localScale = source.localScale;
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        // The object keeps its place, rotation and scale in the world.
        void SetParent(Transform newParent)
        {
            if (m_Parent == newParent)
            {
                return;
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentQuiet(newParent);
            Vector3 parentScale = newParent != null ? newParent.lossyScale : Vector3.one;
            localPosition = newParent != null ? newParent.InverseTransformPoint(worldPosition) : worldPosition;
            localRotation = newParent != null ? Quaternion.Inverse(newParent.rotation) * worldRotation : worldRotation;
            localScale = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
            if (wasActive != gameObject.activeInHierarchy)
            {
                gameObject.NotifyActiveChanged(!wasActive);
            }
        }

        static float Div(float a, float b)
        {
            return b == 0 ? a : a / b;
        }

        internal void SetParentQuiet(Transform newParent)
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = newParent;
            if (newParent != null)
            {
                newParent.m_Children.Add(this);
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        // Finds a direct child by name, or a descendant by a path "a/b/c".
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.m_Children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        /// <summary>
        /// Can only be read here, while the engine's rotation can also be set.
        /// </summary>
        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
        }

        /// <summary>
        /// Multiplied component by component up the parent chain, ignoring rotation. The engine
        /// takes it from the world matrix, so under a rotated parent with uneven scale the two can
        /// differ, and TransformPoint and InverseTransformPoint, built on this value, differ with
        /// it.
        /// </summary>
        public Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 scale = lossyScale;
            return new Vector3(Div(local.x, scale.x), Div(local.y, scale.y), Div(local.z, scale.z));
        }
    }
}
