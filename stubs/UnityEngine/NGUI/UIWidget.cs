// Stand-in for the UI library's widget: a rectangle of width x height around its pivot, with a depth
// and a colour. Values are held; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public Pivot pivot = Pivot.Center;
    /// <summary>
    /// Plain fields here: setting depth, color, width or height marks nothing for redraw and puts
    /// no lower limit on the size, while in NGUI these are properties and width and height are kept
    /// at no less than the widget's minimum.
    /// </summary>
    public int depth;
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    // Where the pivot sits in the rectangle: (0, 0) bottom left, (1, 1) top right.
    Vector2 PivotOffset()
    {
        int column = (int)pivot % 3, row = (int)pivot / 3;
        return new Vector2(column * 0.5f, 1f - row * 0.5f);
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector2 offset = PivotOffset();
            float x0 = -offset.x * width, y0 = -offset.y * height;
            float x1 = x0 + width, y1 = y0 + height;
            return new[]
            {
                transform.TransformPoint(new Vector3(x0, y0)),
                transform.TransformPoint(new Vector3(x0, y1)),
                transform.TransformPoint(new Vector3(x1, y1)),
                transform.TransformPoint(new Vector3(x1, y0)),
            };
        }
    }

    // Whole-unit position and unit scale.
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3((float)System.Math.Round(p.x), (float)System.Math.Round(p.y), p.z);
        transform.localScale = Vector3.one;
    }

    protected override void OnAnchor()
    {
        Vector2 offset = PivotOffset();
        Vector3 p = transform.localPosition;
        float left = p.x - offset.x * width, bottom = p.y - offset.y * height;
        float right = left + width, top = bottom + height;
        if (leftAnchor.target != null)
        {
            left = AnchorEdge(leftAnchor, true);
        }
        if (rightAnchor.target != null)
        {
            right = AnchorEdge(rightAnchor, true);
        }
        if (bottomAnchor.target != null)
        {
            bottom = AnchorEdge(bottomAnchor, false);
        }
        if (topAnchor.target != null)
        {
            top = AnchorEdge(topAnchor, false);
        }
        width = (int)System.Math.Round(right - left);
        height = (int)System.Math.Round(top - bottom);
        transform.localPosition = new Vector3(left + offset.x * (right - left), bottom + offset.y * (top - bottom), p.z);
    }
}
