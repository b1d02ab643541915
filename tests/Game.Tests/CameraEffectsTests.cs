using UnityEngine;
using Xunit;

public class CameraEffectsTests
{
    static void Near(Vector4 expected, Vector4 actual)
    {
        Vector3 a = new Vector3(expected.x - actual.x, expected.y - actual.y, expected.z - actual.z);
        Assert.True(a.magnitude < 1e-4f && System.Math.Abs(expected.w - actual.w) < 1e-4f, "expected " + expected + " got " + actual);
    }

    [Fact]
    public void CameraShakeMovesTheCameraWithinItsAmplitudeAfterTheDelayAndPutsItBackWhenDisabled()
    {
        TestEngine.Start();
        Camera camera = new GameObject("ui_camera").AddComponent<Camera>();
        camera.rect = new Rect(0, 0, 0.5f, 1f);
        UnityExt.s_EnableShock = true;
        int vibrations = Handheld.vibrateCount;
        // Defaults: 1 s delay, amplitude 0.005 to 0.01 of the rect's width, 30 shakes a second.
        CameraShake shake = new GameObject("shaker").AddComponent<CameraShake>();

        TestEngine.Frames(20);
        Assert.Equal(new Rect(0, 0, 0.5f, 1f), camera.rect);

        TestEngine.Frames(15);
        Rect moved = camera.rect;
        Assert.InRange(new Vector3(moved.x, moved.y).magnitude, 0.0025f - 1e-6f, 0.005f + 1e-6f);
        Assert.Equal(new Rect(moved.x, moved.y, 0.5f, 1f), moved);
        // Several shakes so far, one vibration.
        Assert.Equal(vibrations + 1, Handheld.vibrateCount);

        shake.enabled = false;
        Assert.Equal(new Rect(0, 0, 0.5f, 1f), camera.rect);
        UnityExt.s_EnableShock = false;
    }

    [Fact]
    public void EffectBlurOnAPanelShowsItsSourceBlurredAtAQuarterOfItsSizeBehindThePanel()
    {
        TestEngine.Start();
        GameObject uiRoot = new GameObject("ui_root");
        uiRoot.AddComponent<UIRoot>();
        GameObject panel = new GameObject("panel");
        panel.transform.parent = uiRoot.transform;
        panel.AddComponent<UIPanel>();
        // 8x8, the left half white and the right half black.
        Texture2D image = new Texture2D(8, 8, TextureFormat.RGB24, false);
        Color[] pixels = new Color[64];
        for (int i = 0; i < pixels.Length; i++)
        {
            pixels[i] = i % 8 < 4 ? Color.white : Color.black;
        }
        image.SetPixels(pixels);
        UITexture source = new GameObject("source").AddComponent<UITexture>();
        source.mainTexture = image;
        panel.AddComponent<EffectBlur>().m_SourceTexture = source;
        TestEngine.Frames(1);

        UITexture shown = panel.transform.Find("_blur_texture").GetComponent<UITexture>();
        Assert.Equal(-3, shown.depth);
        RenderTexture blurred = (RenderTexture)shown.mainTexture;
        Assert.Equal(2, blurred.width);
        Assert.Equal(2, blurred.height);
        // Downsampled to a white and a black column, then one 3x3 box pass with clamped edges.
        RenderTexture.active = blurred;
        Texture2D read = new Texture2D(2, 2, TextureFormat.RGB24, false);
        read.ReadPixels(new Rect(0, 0, 2, 2), 0, 0);
        RenderTexture.active = null;
        Assert.Equal(2f / 3f, read.GetPixels()[0].r, 4);
        Assert.Equal(1f / 3f, read.GetPixels()[1].r, 4);
    }

    [Fact]
    public void MeshClipWritesTheClipRangeOfItsPanelsRegionAndFollowsItsMoves()
    {
        TestEngine.Start();
        Screen.SetResolution(200, 100, false);
        GameObject cameraObject = new GameObject("main_camera");
        cameraObject.tag = "MainCamera";
        // Half the view height: one world unit a pixel.
        cameraObject.AddComponent<Camera>().orthographicSize = 50;
        UIPanel panel = new GameObject("panel").AddComponent<UIPanel>();
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.clipSoftness = new Vector2(10, 0);
        panel.baseClipRegion = new Vector4(50, 0, 100, 50);
        GameObject model = new GameObject("model");
        model.transform.parent = panel.transform;
        Renderer renderer = model.AddComponent<Renderer>();
        renderer.sharedMaterial = new Material(Shader.Find("Unlit/Clipped"));
        model.AddComponent<MeshClip>();
        TestEngine.Frames(1);

        // The region spans viewport x 0.5 to 1 and y 0.25 to 0.75: centre (0.75, 0.5), half size 0.25.
        Near(new Vector4(-3, -2, 4, 4), renderer.material.GetVector("_ClipRange0"));
        // Softness 10 on a 100 wide region gives weight 5; no softness gives a hard edge.
        Near(new Vector4(5, 1000, 0, 0), renderer.material.GetVector("_ClipArgs0"));

        panel.baseClipRegion = new Vector4(0, 0, 200, 100);
        Near(new Vector4(-1, -1, 2, 2), renderer.material.GetVector("_ClipRange0"));

        // Once the model is gone the panel's moves no longer reach it.
        Object.Destroy(model);
        TestEngine.Frames(1);
        Assert.Null(panel.onClipMove);
    }

    [Fact]
    public void GetWidgetRectGivesTheWidgetsScreenRectangleInPixels()
    {
        TestEngine.Start();
        Screen.SetResolution(640, 360, false);
        // 720 UI units high on a 360 pixel screen: two units a pixel.
        UIRoot root = new GameObject("ui_root").AddComponent<UIRoot>();
        UIWidget widget = new GameObject("button").AddComponent<UIWidget>();
        widget.transform.parent = root.transform;
        widget.transform.localPosition = new Vector3(200, 100, 0);
        widget.width = 200;
        widget.height = 100;

        // Bottom left corner (100, 50) from the centre, y up.
        Assert.Equal(new Rect(320 + 50, 180 + 25, 100, 50), CameraUtil.GetWidgetRect(widget.gameObject));
        Assert.Equal(new Rect(), CameraUtil.GetWidgetRect(new GameObject("loose").AddComponent<UIWidget>().gameObject));
    }

    [Fact]
    public void PanelsOpenedFromLuaBlurTheScreenBehindThemAndClipTheirModel()
    {
        TestEngine.Start();
        Screen.SetResolution(1280, 720, false);
        TestEngine.StartApp();
        TestEngine.Lua(@"
            local panels = CS.PanelService.Get()
            panels:ParsePanelConfig('config/effect_panel_config', 0)
            blur = panels:CreatePanelInstance('effect_blur', false, 0, nil):GetPanelObject()
            second = panels:CreatePanelInstance('effect_blur', false, 0, nil):GetPanelObject()
            model = panels:CreatePanelInstance('mesh_clip', false, 0, nil):GetPanelChildObject('model')");
        TestEngine.Frames(1);

        // The UI camera's frame at a quarter of the screen's size; one blur at a time.
        Transform shown = ((GameObject)TestEngine.Lua("return blur")).transform.Find("_blur_texture");
        Texture blurred = shown.GetComponent<UITexture>().mainTexture;
        Assert.Equal(320, blurred.width);
        Assert.Equal(180, blurred.height);
        GameObject second = (GameObject)TestEngine.Lua("return second");
        Assert.Null(second.GetComponent<EffectBlur>());
        Assert.Null(second.transform.Find("_blur_texture"));

        // The prefab's 8 x 5 region seen by the 10 high, 16:9 UI camera: viewport x 0.275 to 0.725,
        // y 0.25 to 0.75; no softness gives a hard edge.
        Material material = ((GameObject)TestEngine.Lua("return model")).GetComponent<Renderer>().material;
        Near(new Vector4(-0.5f / 0.225f, -2, 1 / 0.225f, 4), material.GetVector("_ClipRange0"));
        Near(new Vector4(1000, 1000, 0, 0), material.GetVector("_ClipArgs0"));
    }
}
