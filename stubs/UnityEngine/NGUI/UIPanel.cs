// Stand-in for the UI library's panel: it holds its depth, sort order and clipping. A clipping panel
// covers its clip region (centre x, y and size z, w around the panel); one without clipping covers
// the screen. Moving the clip region tells onClipMove. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    // The enabled panels.
    public static List<UIPanel> list = new List<UIPanel>();

    public OnClippingMoved onClipMove;
    public int depth;
    public int sortingOrder;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector2 clipSoftness = Vector2.zero;
    public Texture2D clipTexture;
    Vector4 m_ClipRegion;

    public bool hasClipping
    {
        get { return clipping == UIDrawCall.Clipping.SoftClip || clipping == UIDrawCall.Clipping.TextureMask; }
    }

    public Vector4 baseClipRegion
    {
        get { return m_ClipRegion; }
        set
        {
            m_ClipRegion = value;
            if (onClipMove != null)
            {
                onClipMove(this);
            }
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector4 region = m_ClipRegion;
            if (!hasClipping)
            {
                UIRoot root = GetComponentInParent<UIRoot>();
                float adjustment = root != null ? root.GetPixelSizeAdjustment(Screen.height) : 1f;
                region = new Vector4(0, 0, Screen.width * adjustment, Screen.height * adjustment);
            }
            float x0 = region.x - region.z * 0.5f, y0 = region.y - region.w * 0.5f;
            float x1 = x0 + region.z, y1 = y0 + region.w;
            return new[]
            {
                transform.TransformPoint(new Vector3(x0, y0)),
                transform.TransformPoint(new Vector3(x0, y1)),
                transform.TransformPoint(new Vector3(x1, y1)),
                transform.TransformPoint(new Vector3(x1, y0)),
            };
        }
    }

    // The panel nearest up the hierarchy from trans (trans itself included).
    public static UIPanel Find(Transform trans)
    {
        return trans != null ? trans.GetComponentInParent<UIPanel>() : null;
    }

    // The clip region from its bottom left corner (x, y) and size.
    public void SetRect(float x, float y, float width, float height)
    {
        baseClipRegion = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
    }

    // Rebuilds the panel's draw calls: nothing is drawn here, so there is nothing to rebuild.
    public void Refresh()
    {
    }

    void OnEnable()
    {
        list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }
}

public static class UIDrawCall
{
    public enum Clipping
    {
        None,
        TextureMask,
        SoftClip,
    }
}

// The root of a UI: it keeps a fixed virtual height (manualHeight units fill the screen's height).
public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    // UI units per screen pixel for a screen height in pixels.
    public float GetPixelSizeAdjustment(int height)
    {
        return height > 0 ? (float)manualHeight / height : 1f;
    }
}

public static class NGUITools
{
    public static Vector2 screenSize
    {
        get { return new Vector2(Screen.width, Screen.height); }
    }
}
