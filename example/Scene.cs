using UnityEngine;

/// <summary>
/// The objects the first scene holds: the UI root with its camera and the root the panels open under.
/// </summary>
public static class Scene
{
    public static void Create()
    {
        GameObject nguiRoot = new GameObject("ngui_root");
        nguiRoot.AddComponent<UIRoot>();
        GameObject uiCamera = new GameObject("ui_camera");
        uiCamera.transform.parent = nguiRoot.transform;
        uiCamera.AddComponent<Camera>();
        uiCamera.AddComponent<UICamera>();
        GameObject uiRoot = new GameObject("ui_root");
        uiRoot.transform.parent = nguiRoot.transform;
    }
}
