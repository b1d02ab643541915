// Stand-in for the UI library's (NGUI's) rectangle base: a rectangle on the UI with four anchors.
// An anchored side sits at a fraction (relative) of its target's rectangle plus an offset
// (absolute); anchors take effect when UpdateAnchors runs.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public struct AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;
        // The target's own rectangle, found by ResetAnchors; null when the target is a plain object.
        public UIRect rect;

        internal void Set(Transform target, float relative, int absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = absolute;
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint { relative = 0f };
    public AnchorPoint rightAnchor = new AnchorPoint { relative = 1f };
    public AnchorPoint bottomAnchor = new AnchorPoint { relative = 0f };
    public AnchorPoint topAnchor = new AnchorPoint { relative = 1f };

    public Transform cachedTransform
    {
        get { return transform; }
    }

    // Bottom left, top left, top right, bottom right.
    public abstract Vector3[] worldCorners { get; }

    // Anchors each side to the same side of go's rectangle, moved by the given offsets.
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.Set(t, 0f, left);
        bottomAnchor.Set(t, 0f, bottom);
        rightAnchor.Set(t, 1f, right);
        topAnchor.Set(t, 1f, top);
        ResetAnchors();
        UpdateAnchors();
    }

    public void ResetAnchors()
    {
        leftAnchor.rect = RectOf(leftAnchor.target);
        rightAnchor.rect = RectOf(rightAnchor.target);
        bottomAnchor.rect = RectOf(bottomAnchor.target);
        topAnchor.rect = RectOf(topAnchor.target);
    }

    static UIRect RectOf(Transform target)
    {
        return target != null ? target.GetComponent<UIRect>() : null;
    }

    public void UpdateAnchors()
    {
        OnAnchor();
    }

    protected virtual void OnAnchor()
    {
    }

    // Where an anchored side falls, in the parent's space: x when horizontal, else y.
    internal float AnchorEdge(AnchorPoint anchor, bool horizontal)
    {
        Vector3 from, to;
        if (anchor.rect != null)
        {
            Vector3[] corners = anchor.rect.worldCorners;
            from = corners[0];
            to = corners[2];
        }
        else
        {
            from = to = anchor.target.position;
        }
        from = ToParent(from);
        to = ToParent(to);
        float a = horizontal ? from.x : from.y;
        float b = horizontal ? to.x : to.y;
        return a + (b - a) * anchor.relative + anchor.absolute;
    }

    Vector3 ToParent(Vector3 world)
    {
        return transform.parent != null ? transform.parent.InverseTransformPoint(world) : world;
    }
}
