/*
 * Shows a blurred snapshot behind a UI panel through a UITexture and keeps one live instance in a
 * static field. Start checks blur support and the parent panel, creates the UITexture if none is
 * assigned, then arms the waiting flag and blurs once. FlushGrabTexture and SetGrabTexture both
 * consume that flag. BeforeDestroy and OnDestroy clear the static slot and call into
 * PostEffectUtil.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectBlur : MonoBehaviour
{
    /// <summary>
    /// Holds the instance that got through Start; while it is set, every later instance destroys
    /// itself in Start.
    /// </summary>
    static EffectBlur s_EffectBlur = null;

    public UITexture m_AttachUITexture = null;
    public UITexture m_SourceTexture = null;
    public string m_RefreshPanel = null;
    private bool m_IsWaitingGrab = false;
    private RenderTexture m_RenderTexture = null;
    private GameObject m_UIRoot = null;

    void Awake()
    {
    }

    void Start()
    {
        string deviceModel = SystemInfo.deviceModel;
        string deviceName = SystemInfo.deviceName;
        DeviceType deviceType = SystemInfo.deviceType;
        int systemMemorySize = SystemInfo.systemMemorySize;
        bool supportsImageEffects = SystemInfo.supportsImageEffects;
        string graphicsDeviceName = SystemInfo.graphicsDeviceName;
        UnityEngine.Rendering.GraphicsDeviceType graphicsDeviceType = SystemInfo.graphicsDeviceType;
        string graphicsDeviceVendor = SystemInfo.graphicsDeviceVendor;
        int graphicsDeviceVendorID = SystemInfo.graphicsDeviceVendorID;
        string graphicsDeviceVersion = SystemInfo.graphicsDeviceVersion;
        int graphicsMemorySize = SystemInfo.graphicsMemorySize;
        LogUtil.Log(string.Format("device info: deviceModel={0}, deviceName{1}, deviceType = {2}, systemMemorySize = {3}",
            deviceModel, deviceName, deviceType, systemMemorySize));
        LogUtil.Log(string.Format("graphics info: graphicsDeviceName={0}, graphicsDeviceType = {1}, graphicsDeviceVendor = {2}, graphicsDeviceVendorID = {3}, graphicsDeviceVersion = {4}, graphicsMemorySize = {5}, supportsImageEffects = {6}", graphicsDeviceName, graphicsDeviceType, graphicsDeviceVendor, graphicsDeviceVendorID, graphicsDeviceVersion, graphicsMemorySize, supportsImageEffects));
        // Destroy is deferred to the end of the frame, so the return is what stops this instance
        // from registering itself.
        if (s_EffectBlur != null || !PostEffectUtil.IsBlurSupported())
        {
            Destroy(this);
            return;
        }

        UIPanel uiPanel = GetComponentInParent<UIPanel>();
        if (uiPanel == null)
        {
            Destroy(this);
            return;
        }

        m_UIRoot = GameObject.Find("ui_root");

        s_EffectBlur = this;

        // With nothing assigned, builds a child of the panel on layer 8 at depth -3 and anchors it
        // to the panel with zero offsets.
        if (m_AttachUITexture == null)
        {
            GameObject panelGo = uiPanel.gameObject;

            GameObject go = new GameObject();
            m_AttachUITexture = go.AddComponent<UITexture>();
            m_AttachUITexture.depth = -3;
            m_AttachUITexture.SetAnchor(panelGo, 0, 0, 0, 0);
            go.layer = 8;
            go.name = "_blur_texture";
            go.transform.parent = panelGo.transform;
            go.transform.localScale = Vector3.one;
        }

        // Arming the flag just before the flush makes the first blur run now; the flush clears it
        // again, so later Flush or Set calls return early.
        m_IsWaitingGrab = true;
        if (m_SourceTexture != null)
        {
            this.FlushGrabTexture(m_SourceTexture.mainTexture);
        }
        else
        {
            FlushGrabTexture(null);
        }
    }

    public void SetGrabTexture(Texture tex)
    {
        // Uses the texture as it is, without blurring, and consumes the same one-shot flag.
        if (!m_IsWaitingGrab || m_AttachUITexture == null)
        {
            return;
        }

        m_AttachUITexture.mainTexture = tex;

        m_IsWaitingGrab = false;
    }

    public void FlushGrabTexture(Texture source)
    {
        if (!m_IsWaitingGrab || m_AttachUITexture == null)
        {
            return;
        }

        // Cleared before any work, so each armed grab runs once.
        m_IsWaitingGrab = false;

        if (!string.IsNullOrEmpty(m_RefreshPanel))
        {
            foreach (UIPanel p in UIPanel.list)
            {
                // Only the first panel with a matching name is refreshed.
                if (p.name == m_RefreshPanel)
                {
                    p.Refresh();
                    break;
                }
            }
        }

        // 将UIRoot下的所有模糊特效隐藏, 防止截到模糊纹理
        List<GameObject> hideList = new List<GameObject>();
        if (m_UIRoot != null)
        {
            EffectBlur[] blurs = m_UIRoot.GetComponentsInChildren<EffectBlur>();
            foreach (EffectBlur b in blurs)
            {
                GameObject go = b.gameObject;
                if (go.activeInHierarchy)
                {
                    hideList.Add(go);
                    go.SetActive(false);
                }
            }
        }

        m_AttachUITexture.mainTexture = PostEffectUtil.DealEffectBlur(source, 0.25f, 1, 1);

        // Only objects that were active are turned back on, so a blur that was already hidden
        // stays hidden.
        foreach (GameObject obj in hideList)
        {
            obj.SetActive(true);
        }

        // A null result means no blur was produced, and the component removes itself, which runs
        // OnDestroy.
        if (m_AttachUITexture.mainTexture == null)
        {
            Destroy(this);
        }
    }

    public void BeforeDestroy()
	{
		if (s_EffectBlur != null && s_EffectBlur == this)
		{
			// 此处将静态变量提前设为空是为了防止面板Destory时BackEffect又创建新的Blur
			s_EffectBlur = null;
            PostEffectUtil.SwapBlurRT();
		}
		
	}

    void OnDestroy()
    {
        LogUtil.Log("EffectBlur OnDestroy");
        m_SourceTexture = null;
        m_IsWaitingGrab = false;

        // Passes true when this instance is not the current one, as in the case where BeforeDestroy
        // already cleared it.
        PostEffectUtil.ReleaseEffectBlur(s_EffectBlur != this);
        if (s_EffectBlur != null && s_EffectBlur == this)
        {
            s_EffectBlur = null;
        }

        // Destroys the texture's object whether Start created it or it was assigned, then nulls
        // the field.
        if (m_AttachUITexture != null)
        {
            UnityEngine.Object.Destroy(m_AttachUITexture.gameObject);
            m_AttachUITexture = null;
        }
    }
}
