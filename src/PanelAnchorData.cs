/*
 * Points each edge anchor of a widget at a GameObject found by name, or at the enclosing UIRoot
 * when the name is empty. It then applies the anchors and removes itself after the first Start, in
 * edit mode as well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PanelAnchorData : MonoBehaviour
{
    public UIWidget widgetTarget;
    public string anchorTargetLeft;
    public string anchorTargetRight;
    public string anchorTargetTop;
    public string anchorTargetBottom;

    void Start()
    {
        SetupWidgetAnchor();

        Destroy(this);
    }

    /// <summary>
    /// widgetTarget must be set; it is used without a null check.
    /// </summary>
    public void SetupWidgetAnchor()
    {
        GameObject anchorTarget = GetAnchorTarget(anchorTargetLeft);
        if (anchorTarget != null)
        {
            widgetTarget.leftAnchor.target = anchorTarget.transform;
        }

        anchorTarget = GetAnchorTarget(anchorTargetRight);
        if (anchorTarget != null)
        {
            widgetTarget.rightAnchor.target = anchorTarget.transform;
        }

        anchorTarget = GetAnchorTarget(anchorTargetTop);
        if (anchorTarget != null)
        {
            widgetTarget.topAnchor.target = anchorTarget.transform;
        }

        anchorTarget = GetAnchorTarget(anchorTargetBottom);
        if (anchorTarget != null)
        {
            widgetTarget.bottomAnchor.target = anchorTarget.transform;
        }

        // Applied once, after all four edges have their targets.
        widgetTarget.ResetAnchors();
        widgetTarget.UpdateAnchors();
    }

    GameObject GetAnchorTarget(string targetName)
    {
        // A name that finds nothing returns null and leaves that edge unchanged; only an empty
        // name falls back to the root.
        if (!string.IsNullOrEmpty(targetName))
        {
            return GameObject.Find(targetName);
        }

        UIRoot root = GetComponentInParent<UIRoot>();
        if (root != null)
        {
            return root.gameObject;
        }

        return null;
    }
}
