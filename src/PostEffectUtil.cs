using System;
using UnityEngine;

/// <summary>
/// The blur behind a panel (EffectBlur): the screen, or a given texture, is blurred into a render
/// texture at a fraction of its size. One blurred texture is current; when its panel starts to close
/// (SwapBlurRT) it is set aside until that panel is destroyed, so a panel opened meanwhile gets its
/// own.
/// </summary>
public static class PostEffectUtil
{
    static Material s_BlurMaterial = null;
    static RenderTexture s_BlurRT = null;
    static RenderTexture s_SwappedBlurRT = null;

    public static bool IsBlurSupported()
    {
        return SystemInfo.supportsImageEffects && SystemInfo.supportsRenderTextures && GetBlurMaterial() != null;
    }

    /// <summary>
    /// Blurs src, or when it is null the screen as the UI camera draws it now, into a new current
    /// texture of downSample times its size (0.25 keeps a quarter of the width and height): one
    /// downsampling blit, then blurIterations blur passes with samples blurSpread pixels apart.
    /// Null when there is nothing to blur.
    /// </summary>
    public static Texture DealEffectBlur(Texture src, float downSample, int blurIterations, int blurSpread)
    {
        Material material = GetBlurMaterial();
        if (material == null)
        {
            return null;
        }
        RenderTexture grab = null;
        if (src == null)
        {
            grab = GrabScreen();
            src = grab;
        }
        if (src == null)
        {
            return null;
        }
        ReleaseRT(ref s_BlurRT);
        int width = Math.Max(1, (int)(src.width * downSample));
        int height = Math.Max(1, (int)(src.height * downSample));
        RenderTexture rt = RenderTexture.GetTemporary(width, height, 0);
        Graphics.Blit(src, rt);
        material.SetFloat("_BlurSize", blurSpread);
        for (int i = 0; i < blurIterations; i++)
        {
            RenderTexture next = RenderTexture.GetTemporary(width, height, 0);
            Graphics.Blit(rt, next, material);
            RenderTexture.ReleaseTemporary(rt);
            rt = next;
        }
        if (grab != null)
        {
            RenderTexture.ReleaseTemporary(grab);
        }
        s_BlurRT = rt;
        return rt;
    }

    /// <summary>
    /// The current blurred texture's panel is closing: its texture is kept aside (releasing the one
    /// kept before) and there is no current one until the next DealEffectBlur.
    /// </summary>
    public static void SwapBlurRT()
    {
        ReleaseRT(ref s_SwappedBlurRT);
        s_SwappedBlurRT = s_BlurRT;
        s_BlurRT = null;
    }

    /// <summary>
    /// Releases the texture set aside by SwapBlurRT when swapped, else the current one.
    /// </summary>
    public static void ReleaseEffectBlur(bool swapped)
    {
        if (swapped)
        {
            ReleaseRT(ref s_SwappedBlurRT);
        }
        else
        {
            ReleaseRT(ref s_BlurRT);
        }
    }

    static Material GetBlurMaterial()
    {
        if (s_BlurMaterial == null)
        {
            Shader shader = Shader.Find("Hidden/EffectBlur");
            s_BlurMaterial = shader != null ? new Material(shader) : null;
        }
        return s_BlurMaterial;
    }

    /// <summary>
    /// Renders the UI camera (the main camera when there is none) into a screen-sized texture.
    /// </summary>
    static RenderTexture GrabScreen()
    {
        Camera camera = UICamera.currentCamera != null ? UICamera.currentCamera : Camera.main;
        if (camera == null)
        {
            return null;
        }
        RenderTexture rt = RenderTexture.GetTemporary(Screen.width, Screen.height, 24);
        RenderTexture oldTarget = camera.targetTexture;
        camera.targetTexture = rt;
        camera.Render();
        camera.targetTexture = oldTarget;
        return rt;
    }

    static void ReleaseRT(ref RenderTexture rt)
    {
        if (rt != null)
        {
            RenderTexture.ReleaseTemporary(rt);
            rt = null;
        }
    }
}
