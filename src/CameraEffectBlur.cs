/*
 * Hands one rendered frame to the blur effects under the enclosing UIRoot on request. StartGrab
 * arms a flag, and the next OnRenderImage gives its source to each active EffectBlur, disarms,
 * then copies the frame through.
 */
using UnityEngine;

public class CameraEffectBlur : MonoBehaviour
{
    RenderTexture m_LastRT = null;
    bool m_IsGrab = false;

    public void StartGrab()
    {
        m_IsGrab = true;
    }

    public RenderTexture GetLastRenderTexture()
    {
        return m_LastRT;
    }

    void Start()
    {
       
    }

    void Update()
    {
       
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (m_IsGrab)
        {
            UIRoot uiRoot = GetComponentInParent<UIRoot>();
            if (uiRoot != null)
            {
                EffectBlur[] blurs = uiRoot.GetComponentsInChildren<EffectBlur>();
                foreach (EffectBlur b in blurs)
                {
                    b.FlushGrabTexture(source);
                }
            }

            m_IsGrab = false;
        }

        Graphics.Blit(source, destination);

        // A null destination means the screen, so the source is kept instead.
        m_LastRT = (destination != null) ? destination : source;
    }
}
