/*
 * Pings the server address and reports the result to Lua as a JSON ping_info event. Create
 * attaches the component once, and Get reaches it afterwards. PingServer looks up and caches the
 * address. A coroutine then polls the ping every 0.1 seconds and reports either its time or a
 * timeout with time 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;


[LuaCallCSharp]
public class PingUtils : MonoBehaviour
{

    [Serializable]
    private class PingDataPara
    {
        public bool isTimeOut;
        public int pingTime;
    }

    [Serializable]
    private class PingData
    {
        public string eID = "ping_info";
        public PingDataPara ePara;
    }
    /// <summary>
    /// Cached after the first successful lookup, so later pings reuse it.
    /// </summary>
    private string m_PingTargetIP = null;
    /// <summary>
    /// Counts 0.1-second polls, not seconds.
    /// </summary>
    private const int m_TimeOut = 20;


    private LuaService m_LuaService;

    private static object s_SingletonLock = new object();

    private static PingUtils s_Singleton;

    //
    //  创建并获取唯一PingUtils单例
    public static PingUtils Create(GameObject targetObject, LuaService luaService)
    {
        // Later calls return the existing instance and ignore their arguments; Get returns null
        // until Create succeeds.
        if (s_Singleton == null
            && targetObject != null )
        {
            lock (s_SingletonLock)
            {
                if (s_Singleton == null)
                {
                    s_Singleton = targetObject.AddComponent<PingUtils>();
                    s_Singleton.m_LuaService = luaService;
                }
            }
        }
        return s_Singleton;
    }

    public static PingUtils Get()
    {
        return s_Singleton;
    }

    //  获取当前服务器的地址进行ping服务器
    public void PingServer()
    {
        // 如果没有请求到ip,这里请求地址,比如android 没有这个地址，获得的是空
        if (m_PingTargetIP == null)
        {
            m_PingTargetIP = EnvManager.Get().GetNSDKIP( false );

            if (m_PingTargetIP == null)
            {
                //发送返回时间为0
                SendEvent(true, 0);
                return;
            }
        }

        StartCoroutine(PingTarget());
    }

    // ping操作
    IEnumerator PingTarget()
    {

        Ping p = null;
        try
        {
            p = new Ping(m_PingTargetIP);
        }
        catch (Exception e )
        {
            // After a constructor failure, the timeout event is sent and p stays null, so the
            // coroutine ends.
            UnityEngine.Debug.Log(e);
            //发送返回时间为0
            SendEvent(true, 0); 
        }

        if ( p != null)
        {
            int count = 0;

            while (!p.isDone)
            {
                yield return new WaitForSeconds(0.1f);

                // count is checked before it grows, so the timeout fires after the 22nd wait,
                // about 2.2 seconds.
                if (count > m_TimeOut)
                {
                    //超时
                    if (m_LuaService != null)
                    {
                        SendEvent(true, 0);
                    }
                    yield break;
                }

                count++;
            }

            if (p.isDone)
            {
                // A negative time is reported as a timeout with 0.
                if (p.time < 0)
                {
                    SendEvent(true, 0);
                }
                else
                {
                    SendEvent(false, p.time);
                }
            }
        }        
    }

    // 给lua发送ping结果
    private void SendEvent(bool isTimeOut, int pingTime)
    {
        if (m_LuaService == null )
        {
            return;
        }

        PingDataPara pingDataPara = new PingDataPara();
        pingDataPara.isTimeOut = isTimeOut;
        pingDataPara.pingTime = pingTime;


        PingData pingData = new PingData();
        pingData.ePara = pingDataPara;

        // Serialized as {"eID":"ping_info","ePara":{"isTimeOut":...,"pingTime":...}}.
        m_LuaService.AppEvent(JsonUtility.ToJson(pingData));  
    }

}
