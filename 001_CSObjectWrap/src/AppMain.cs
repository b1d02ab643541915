using System.Collections;
using UnityEngine;

/// <summary>
/// The start: the first scene holds this component. It creates and initialises the services, drives
/// them each frame and destroys them when it goes away. BundlePatcher restarts the app by destroying
/// it and adding a new one; the old one is destroyed at the end of that frame, so the services are
/// created in Start, which runs after that.
/// </summary>
public class AppMain : MonoBehaviour
{
    const string MainScriptPath = "lua/main";
    const string AudioConfigPath = "config/audio_config";

    private BundleService m_BundleService;
    private TaskService m_TaskService;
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
        Debug.LogFormat("AppMain: bundles of {0} initialised", m_BundleService.GetAppName());

        BundlePatcher.Get().Initialize(m_BundleService, m_TaskService, this);
        AudioService.Get().Initialize(AudioConfigPath, AssetService.Get());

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
    }

    void OnDestroy()
    {
        if (m_Started)
        {
            AudioService.Get().Destroy();
            AssetService.Get().Destroy();
        }
        LuaService.Get().Destroy();
        Debug.Log("AppMain destroyed");
    }
}
