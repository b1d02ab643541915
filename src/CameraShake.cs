/*
 * Jitters a named camera's viewport rect at a fixed rate after a start delay, and puts back the
 * rect saved in OnEnable when disabled or destroyed. Each shake offsets the saved rect, not the
 * current one, so offsets never pile up.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public string shakeCameraName = "ui_camera";
    public float shakeAmplitudeMax = 0.01f;
    public float shakeAmplitudeMin = 0.005f;
    public float shakeFrequency = 30;
    public float shakeDelay = 1;

    Camera m_ShakeCamera;
    Rect m_ShakeCameraRect;
    float m_ShakePeriod;
    float m_NextShakeTime;
    bool m_ShockAlready = false;

    void OnDestroy()
    {
        OnDisable();
    }

    void OnEnable()
    {
        m_ShakePeriod = 1.0f / shakeFrequency;
        m_NextShakeTime = Time.time + shakeDelay;

        // Without an object of this name there is no camera to shake.
        GameObject cameraObject = GameObject.Find(shakeCameraName);
        m_ShakeCamera = cameraObject != null ? cameraObject.GetComponent<Camera>() : null;
        if (m_ShakeCamera != null)
        {
            m_ShakeCameraRect = m_ShakeCamera.rect;
        }
    }

    void OnDisable()
    {
        if (m_ShakeCamera != null)
        {
            // Restores the saved rect.
            m_ShakeCamera.rect = new Rect(m_ShakeCameraRect.x, m_ShakeCameraRect.y, m_ShakeCameraRect.width, m_ShakeCameraRect.height);
        }
    }

    void Update()
    {
        if (m_ShakeCamera == null)
        {
            return;
        }

        if (m_NextShakeTime <= Time.time)
        {
            // Advancing by one period rather than from Time.time keeps the rate steady; if frames
            // run slower than the period, a shake happens every frame.
            m_NextShakeTime += m_ShakePeriod;

            Vector3 shake = Vector3.zero;
            shake.x = Random.Range(shakeAmplitudeMin, shakeAmplitudeMax) * m_ShakeCameraRect.width;

            // Spins the x-only offset by a random angle about z, so an offset of 0.008 of the
            // width turned 90 degrees becomes a pure y offset.
            shake = Quaternion.AngleAxis(Random.Range(0f, 360f), Vector3.forward) * shake;

            m_ShakeCamera.rect = new Rect(m_ShakeCameraRect.x + shake.x, m_ShakeCameraRect.y + shake.y,
                                          m_ShakeCameraRect.width, m_ShakeCameraRect.height);

            // Nothing in this class clears the flag, so the device vibrates at most once per
            // component.
            if (UnityExt.s_EnableShock && !m_ShockAlready)
            {
                Handheld.Vibrate();
                m_ShockAlready = true;
            }
        } // if current time greater than next shake time
    }
}
