/*
 * Converts an NGUI widget's bounds into screen pixel coordinates, and captures the UI camera's
 * view, or a rectangle of it, as PNG bytes that can also be written to disk. Both methods work
 * from NGUITools.screenSize.
 */
using System;
using System.IO;
using UnityEngine;

using XLua;
[LuaCallCSharp]
public class CameraUtil {

    /// <summary>
    /// Returns an all-zero Rect when the object, its UIWidget or an enclosing UIRoot is missing.
    /// </summary>
    public static Rect GetWidgetRect( GameObject shareObject )
    {
        Rect rect = new Rect();
        if ( shareObject == null)
        {
            return rect;
        }

        UIWidget currentWidget = shareObject.transform.GetComponent<UIWidget>();
        if (currentWidget == null )
        {
            return rect;
        }

        UIRoot currentRoot = currentWidget.cachedTransform.GetComponentInParent<UIRoot>();
        if (currentRoot == null)
        {
            return rect;
        }

        Vector2 screenSize = NGUITools.screenSize;

        // The inverse of the root's pixel size adjustment scales UIRoot local units into screen
        // pixels. The widget size below is scaled the same way.
        float adjustHeight = ( 1f / currentRoot.GetPixelSizeAdjustment( (int)screenSize.y) );
        Debug.Log(string.Format("GetWidgetRect 1 adjustHeight = {0}", adjustHeight));


        RuntimePlatform platform = Application.platform;
        // On Windows the top-left corner and a downward y are used; elsewhere the bottom-left
        // corner and an upward y.
        Vector3 wPos = platform == RuntimePlatform.WindowsPlayer || platform == RuntimePlatform.WindowsEditor ? currentWidget.worldCorners[1] : currentWidget.worldCorners[0];
        Vector3 wLocalPos = currentRoot.transform.InverseTransformPoint(wPos) * adjustHeight;
        // The root-local position is offset by half the screen. With a 1920x1080 screen and a
        // local corner at (-100, 200), x is 860, and y is 340 on Windows or 740 elsewhere.
        rect.x = (int)(screenSize.x / 2 + wLocalPos.x );
        rect.y = platform == RuntimePlatform.WindowsPlayer || platform == RuntimePlatform.WindowsEditor ? (int)(screenSize.y / 2 - wLocalPos.y) : (int)(screenSize.y / 2 + wLocalPos.y);
        Debug.Log(string.Format("GetWidgetRect widgetTransform x = {0}, y = {1}, xRoot = {2}, yRoot = {3} ", wPos.x, wPos.y, wLocalPos.x, wLocalPos.y));

        rect.width = currentWidget.width * adjustHeight;
        rect.height = currentWidget.height * adjustHeight;
        Debug.Log(string.Format("GetWidgetRect end x = {0} y = {1} w = {2} h = {3} ", rect.x, rect.y, rect.width, rect.height));

        return rect;
    }


    public static void CaptureCamera(bool isSaveFile,  out byte[] imgData, string texName = null, Rect rect = default(Rect))
    {
        imgData = null;
        Vector2 screenSize = NGUITools.screenSize;
        // A default, all-zero rect means the whole screen, read from origin (0,0).
        if (rect == Rect.zero)
        {
            rect.width = screenSize.x;
            rect.height = screenSize.y;
        }

        // With coordScale at 1, the scaling steps leave the rect and the texture size unchanged.
        float coordScale = 1f;
        rect.x = rect.x * coordScale;
        rect.y = rect.y * coordScale;
        rect.width = rect.width * coordScale;
        rect.height = rect.height * coordScale;
        Camera uiCamera = UICamera.currentCamera;
        RenderTexture uiTarTexture = RenderTexture.GetTemporary((int)(screenSize.x * coordScale), (int)(screenSize.y * coordScale), 24, RenderTextureFormat.ARGB32);
        // Without a current UI camera, imgData stays null and nothing is rendered or read.
        if ( uiCamera == null || uiTarTexture == null )
        {
            RenderTexture.ReleaseTemporary(uiTarTexture);
            return;
        }
        // The camera renders into a temporary texture the size of the screen. That texture is made
        // active so ReadPixels copies the rect from it into a texture of the rect's size.
        uiCamera.targetTexture = uiTarTexture;
        uiCamera.Render();

        RenderTexture currentTexture = RenderTexture.active;
        RenderTexture.active = uiTarTexture;

        Texture2D tex2d = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        tex2d.ReadPixels(rect, 0, 0);
        tex2d.Apply();

        // The camera target and the active texture are restored before the temporary texture is
        // released.
        uiCamera.targetTexture = null;
        RenderTexture.active = currentTexture;
        // 释放申请的RT.
        RenderTexture.ReleaseTemporary(uiTarTexture);

        // The PNG bytes are taken before the texture is destroyed. When saving is asked for
        // without a name, the file is Screenshot_camera.png under the persistent data path,
        // replaced on each call.
        imgData = tex2d.EncodeToPNG();
        UnityEngine.Object.DestroyImmediate(tex2d);
        tex2d = null;
        if (isSaveFile && imgData != null)
        {
            string temptexName = texName == null ? (Application.persistentDataPath + "/Screenshot_camera.png") : texName;
            Debug.Log(string.Format("CaptureCameraEx filename = {0} length = {1}", temptexName, imgData.Length));
            File.WriteAllBytes(temptexName, imgData);
        }
    }
}
