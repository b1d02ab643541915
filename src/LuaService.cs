using System;
using UnityEngine;
using XLua;

/// <summary>
/// Owns the Lua environment: registers the generated wrappers, runs the main script and hands the
/// services' events to the script's global handlers (OnChannelEvent, OnAppEvent, OnLaunchEvent,
/// OnDestroyPanel).
/// </summary>
[LuaCallCSharp]
public class LuaService
{
    private static object s_SingletonLock = new object();
    private static LuaService s_Singleton = null;

    private LuaEnv m_LuaEnv;

    private LuaService()
    {
    }

    public static LuaService Get()
    {
        if (s_Singleton == null)
        {
            lock (s_SingletonLock)
            {
                if (s_Singleton == null)
                {
                    s_Singleton = new LuaService();
                }
            }
        }
        return s_Singleton;
    }

    /// <summary>
    /// Creates the environment and registers the wrappers; the main script is loaded by LoadMainScript.
    /// </summary>
    public void Initialize()
    {
        Destroy();
        m_LuaEnv = new LuaEnv();
        XLuaGenAutoRegister.Register(m_LuaEnv);
    }

    /// <summary>
    /// Loads the main script through the asset service (bundle first, then Resources) and runs it.
    /// </summary>
    public bool LoadMainScript(string path)
    {
        TextAsset script = AssetService.Get().LoadScriptResource(path, 0);
        if (script == null)
        {
            Debug.LogErrorFormat("main script not found, {0}", path);
            return false;
        }
        DoString(script.text, path);
        AssetService.Get().UnloadResource(script);
        return true;
    }

    public object[] DoString(string chunk, string chunkName = "chunk")
    {
        if (m_LuaEnv == null)
        {
            return null;
        }
        try
        {
            return m_LuaEnv.DoString(chunk, chunkName);
        }
        catch (Exception e)
        {
            Debug.LogErrorFormat("lua error: {0}", e.Message);
            return null;
        }
    }

    public LuaEnv GetLuaEnv()
    {
        return m_LuaEnv;
    }

    // Calls a global function of the main script, if it has one.
    private void CallHandler(string name, object arg)
    {
        if (m_LuaEnv == null)
        {
            return;
        }
        LuaFunction handler = m_LuaEnv.Global.Get<LuaFunction>(name);
        if (handler == null)
        {
            return;
        }
        try
        {
            handler.Call(arg);
        }
        catch (Exception e)
        {
            Debug.LogErrorFormat("lua error in {0}: {1}", name, e.Message);
        }
        finally
        {
            handler.Dispose();
        }
    }

    /// <summary>
    /// An event object of the services (its public eventID tells what happened).
    /// </summary>
    public void ChannelEvent(object eventData)
    {
        CallHandler("OnChannelEvent", eventData);
    }

    /// <summary>
    /// A JSON event with an "eID" key.
    /// </summary>
    public void AppEvent(string json)
    {
        CallHandler("OnAppEvent", json);
    }

    public void LaunchEvent(string query)
    {
        CallHandler("OnLaunchEvent", query);
    }

    public void DestroyPanelNotify(PanelInstance panelInstance)
    {
        CallHandler("OnDestroyPanel", panelInstance);
    }

    public void Destroy()
    {
        if (m_LuaEnv != null)
        {
            m_LuaEnv.Dispose();
            m_LuaEnv = null;
        }
    }
}
