using System.Collections;
using UnityEngine;

/// <summary>
/// The start: the first scene holds this component. It creates and initialises the services, drives
/// them each frame and destroys them when it goes away, but for the channel, which lasts until the app
/// quits. BundlePatcher restarts the app by destroying it and adding a new one; the old one is destroyed
/// at the end of that frame, so the services are created in Start, which runs after that.
/// </summary>
public class AppMain : MonoBehaviour
{
    const string MainScriptPath = "lua/main";
    const string AudioConfigPath = "config/audio_config";

    private BundleService m_BundleService;
    private TaskService m_TaskService;
    private ChannelUtils m_ChannelUtils;
    private ApolloService m_ApolloService;
    private bool m_Started;

    void Awake()
    {
        Debug.Log("AppMain starting");
    }

    IEnumerator Start()
    {
        m_BundleService = new BundleService();
        AssetService.Get().Initialize(m_BundleService);
        m_TaskService = new TaskService(this);

        LuaService.Get().Initialize();
        LuaService.Get().LoadMainScript(MainScriptPath);

        yield return StartCoroutine(m_BundleService.Initialize());
        string appName = m_BundleService.GetAppName();
        Debug.LogFormat("AppMain: bundles of {0} initialised", appName);

        BundlePatcher.Get().Initialize(m_BundleService, m_TaskService, this);
        AudioService.Get().Initialize(AudioConfigPath, AssetService.Get());
        PanelService.Get().Initialize(AssetService.Get());
        // Panels open under the scene's UI root.
        PanelService.Get().SetUIRoot(GameObject.Find("ui_root"));

        EnvManager.Get().SetAppName(appName);
        SDKService.initSDK(appName);
        // The channel utilities stay on this object across a restart.
        m_ChannelUtils = GetComponent<ChannelUtils>();
        if (m_ChannelUtils == null)
        {
            m_ChannelUtils = gameObject.AddComponent<ChannelUtils>();
        }
        m_ChannelUtils.SetAppName(appName);
        // The channel, and its sign-in, stays across a patch restart; it sends its data to the new Lua.
        m_ApolloService = ChannelService.GetApolloService();
        if (m_ApolloService != null)
        {
            m_ApolloService.InitializeRestart();
        }
        else
        {
            m_ApolloService = ChannelService.Create(LuaService.Get(), appName, m_ChannelUtils);
        }
        NSDKService.Get().Initalize(LuaService.Get());
        PingUtils.Create(gameObject, LuaService.Get());

        m_Started = true;
        LuaService.Get().AppEvent("{\"eID\":\"app_start\"}");
    }

    void Update()
    {
        if (!m_Started)
        {
            return;
        }
        AssetService.Get().UpdateAsyncLoad(false, true);
        AudioService.Get().Update();
        PanelService.Get().Update();
        GVoiceService.Get().UpdateGVoice();
        // Each waits for its own period (skey 1800 s, hello 120 s) once logged in.
        m_ApolloService.RefreshSkey();
        m_ApolloService.SayHelloToTConnd();
    }

    void OnDestroy()
    {
        if (m_Started)
        {
            NSDKService.Get().Destroy();
            PanelService.Get().Destroy();
            AudioService.Get().Destroy();
            AssetService.Get().Destroy();
        }
        LuaService.Get().Destroy();
        Debug.Log("AppMain destroyed");
    }

    void OnApplicationQuit()
    {
        ChannelService.Destroy();
    }
}
