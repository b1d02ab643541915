/*
 * Runs the in-app version update through the IIPSMobile version manager and forwards app lifecycle
 * events to Lua. StartApolloUpdateApp starts the ApolloUpdateGame coroutine. The coroutine resets
 * the shared static UpdateData, builds the update config JSON, creates the manager with an
 * ApolloVersionCallback and then polls it once per frame. The callback writes results into that
 * static UpdateData and raises Lua channel events. The coroutine reads the same fields to decide
 * when to advance, install or stop, and SetUserUpdate feeds the user's choice into the loop.
 * SetAppName must be called before an update starts, because the config path is built from it.
 */
using UnityEngine;
using System.Collections;
using IIPSMobile;
using System;
using DG.Tweening;

/// <summary>
/// The XLua attribute exposes this plain data holder to Lua scripts.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class LoginStatisticInfo
{
    public string openID;
    public string qqAppID;
    public string wechatAppID;
    public int loginPlatform;  // 2微信，1qq
    public LoginStatisticInfo() { }
}

public class ChannelUtils : MonoBehaviour
{
	/// <summary>
	/// Only written by GetLoginType; nothing else in this class reads it.
	/// </summary>
	public static string s_LoginType;

    // <summary>
    // 应用名
    // </summary>
	private static string s_AppName;

    // <summary>
    // 版本更新插件
    // </summary>
    private IIPSMobileVersionMgrInterface m_VersionPlugin;
    /// <summary>
    /// Static, and shared by the coroutine, the nested callback class and the public setters, so
    /// there is one update state for the whole process; ResetUpdateData clears it.
    /// </summary>
    private static UpdateData s_UpdateData = new UpdateData();

    // <summary>
    // 版本更新数据
    // </summary>
    public class UpdateData
    {
        public bool getNewVersion;
        public uint updateError;
        public bool updateSuccess;
        public bool noticeInstall;
        public bool needUpdate;
        /// <summary>
        /// 0 means the user has not answered yet, 1 means accept and 2 means decline, as set by
        /// SetUserUpdate; the update loop keeps polling while it is 0.
        /// </summary>
        public int userUpdate;
        public string apkPath;
        public string msg;
        public ulong downloadSize;
        public string jumpUrlIOS;
    };

    // <summary>
    // 版本更新插件回调
    // </summary>
    private class ApolloVersionCallback
        : IIPSMobileVersionCallBackInterface
    {
        // <summary>
        // 当获取到远端最新版本时触发回调
        //
        // @param
        // newVersionInfo 返回给调用者的如当前需要要下载文件大小以及是否强制更新等等属性
        // </summary>
        public byte OnGetNewVersionInfo(IIPSMobileVersionCallBack.VERSIONINFO newVersionInfo)
        {
            Debug.Log("OnGetNewVersionInfo");
            // A download size of zero or less means no update is needed: Lua gets patch_start, and
            // needUpdate is cleared so the coroutine loop exits.
            if (newVersionInfo.needDownloadSize <= 0)
            {
                ApolloEventData eventData = new ApolloEventData();
                eventData.eventID = "patch_start";
                LuaService lua = LuaService.Get();
                lua.ChannelEvent(eventData);

                s_UpdateData.needUpdate = false;
                Debug.Log("app_update_no_need");
            }
            else
            {
                s_UpdateData.needUpdate = true;
                s_UpdateData.getNewVersion = true;
                if (newVersionInfo.isForcedUpdating == 1)
                {
                    ApolloUpdateData eventData = new ApolloUpdateData();
                    eventData.eventID = "update_app_force";
                    // The message comes from OnActionMsg, so it is present only if that callback
                    // arrived before this one; otherwise an empty string is sent.
                    eventData.msg = s_UpdateData.msg == null ? string.Empty : s_UpdateData.msg;
                    // Bytes are converted to whole megabytes with truncation: 5,767,168 bytes is
                    // 5.5 MB and becomes 5, and anything under 1,048,576 bytes becomes 0.
                    eventData.size = (ulong)(newVersionInfo.needDownloadSize * (1.0 / (1024 * 1024)));
                    LuaService lua = LuaService.Get();
                    lua.ChannelEvent(eventData);
                    
                }
                else
                {
                    ApolloUpdateData eventData = new ApolloUpdateData();
                    eventData.eventID = "update_app_optional";
                    eventData.msg = s_UpdateData.msg == null ? string.Empty : s_UpdateData.msg;
                    eventData.size = (ulong)(newVersionInfo.needDownloadSize * (1.0 / (1024 * 1024)));
                    LuaService lua = LuaService.Get();
                    lua.ChannelEvent(eventData);
                }
            }
            return 0x01;
        }

        // <summary>
        // 版本更新的进度更新
        // </summary>
        public void OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, ulong totalSize, ulong nowSize)
        {
            // 只有在Patch阶段的进度更新才通知到Lua
            if (curVersionStage == IIPSMobileVersionCallBack.VERSIONSTAGE.PATCH)
            {
                ApolloUpdateProgressData eventData = new ApolloUpdateProgressData();
                eventData.eventID = "app_update_progress";
                eventData.totalSize = totalSize;
                eventData.updatedSize = nowSize;
                LuaService lua = LuaService.Get();
                lua.ChannelEvent(eventData);
            }
        }

        // <summary>
        // 错误处理
        // </summary>
        public void OnError(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, uint errorCode)
        {
            // A non-zero code stored here ends the coroutine's polling loop at its next check.
            s_UpdateData.updateError = errorCode;
            ApolloUpdateErrorData eventData = new ApolloUpdateErrorData();
            eventData.eventID = "app_update_error";
            eventData.errorCode = (int)errorCode;
            LuaService lua = LuaService.Get();
            lua.ChannelEvent(eventData);
            Debug.Log("app_update_error:" + errorCode);
        }

        // <summary>
        // 全部成功
        // </summary>
        public void OnSuccess()
        {
            // The coroutine only logs this flag; it does not end the loop, which keeps waiting for
            // the install notice.
            s_UpdateData.updateSuccess = true;
            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "app_download_success";
            LuaService lua = LuaService.Get();
            lua.ChannelEvent(eventData);
            Debug.Log("app_update_success");
        }

        // <summary>
        // 保存配置, Windows平台在强更之前需要先调用此方法来持久化存储配置
        // </summary>
        public void SaveConfig(uint bufferSize, IntPtr configBuffer)
        {
        }

        // <summary>
        // 通知安装了，可以开始安装了
        // </summary>
        public byte OnNoticeInstallApk(string path)
        {
            // Setting noticeInstall makes the coroutine call InstallApk with apkPath on its next
            // pass if userUpdate is 1; AppInstall can install the same path later.
            s_UpdateData.noticeInstall = true;
            s_UpdateData.apkPath = path;

            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "app_install";
            LuaService lua = LuaService.Get();
            lua.ChannelEvent(eventData);

            Debug.Log("install app");
            return 0x01;
        }

        public byte OnActionMsg(string msg)
        {
            // The JSON field m_custom_str becomes the message sent with the update events; literal
            // backslash-n pairs in it are turned into real line breaks.
            ApolloUpdateJsonFileData fileData = JsonUtility.FromJson<ApolloUpdateJsonFileData>(msg);
            s_UpdateData.msg = fileData.m_custom_str;
            s_UpdateData.msg = s_UpdateData.msg.Replace("\\n", "\n");
            Debug.Log("Get Action Msg:" + msg);
            return 0x01;
        }
    }

    // <summary>
    // 改配置再使用请确认多目标app打包的应用渠道配置
    // </summary>
    [Serializable]
    public class UpdateBasicDiffData
    {
        /// <summary>
        /// JsonUtility maps these fields by name, so renaming one changes which key is read from
        /// the update_data asset and written into the manager config.
        /// </summary>
        public string m_diff_config_save_path;
        public string m_diff_temp_path;
        public long m_nMaxDownloadSpeed;
        public string m_apk_abspath;
    }

    [Serializable]
    public class UpdateBasicVersion
    {
        public int m_protocol_version;

        public int m_retry_count;

        public string[] m_server_url_list;

        /// <summary>
        /// Replaces m_server_url_list in debug builds and in every environment except RELEASE; see
        /// GetApkApdateNotFirstExtractConfig.
        /// </summary>
        public string[] m_server_url_list_test;

        public int m_app_id;
        public long m_service_id;
        public long m_service_id_ios;
        public int m_retry_interval_ms;
        public int m_update_type;
        public string m_current_version_str;
        public string jump_url_ios;
        public int m_connect_timeout_ms;
    }
    [Serializable]
    public class UpdateConfigData
    {
        public int m_update_type;
        public bool log_debug;
        public bool log_error;
        public string apollo_path;
        public string log_save_path;
        public UpdateBasicDiffData basic_diffupdata;
        public UpdateBasicVersion basic_version;
    }
	public void GetLoginType(string loginType)
	{
		s_LoginType = loginType;
	}

    // <summary>
    // 获取最新的Apk路径
    // </summary>
    public static string GetCurrentVersionApkPath()
    {
        // Goes through Android JNI; each step returns null when the Java class, the activity or
        // the object is missing, and the Java side signals failure with the string "error".
        AndroidJavaClass UnityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (UnityClass == null)
        {
            return null;
        }
        AndroidJavaObject obj_Activity = UnityClass.GetStatic<AndroidJavaObject>("currentActivity");
        if (obj_Activity == null)
        {
            return null;
        }
        AndroidJavaObject obj_CuIIPSMobile = new AndroidJavaObject("cu_iipsmobile.CuIIPSMobile");
        if (obj_CuIIPSMobile == null)
        {
            return null;
        }
        string str = obj_CuIIPSMobile.Call<string>("GetApkAbsPath", obj_Activity);  // 由于是在主线程执行该jni代码，这里不能用CallStatic
        if (str == "error")
        {
            Console.WriteLine("getpath failed");
            return null;
        }
        Console.WriteLine("getpath success  path:{0}", str);
        return str;
    }
    public static string GetApkApdateNotFirstExtractConfig()
    {
        // Resolved before the config is read so it can be written into
        // basic_diffupdata.m_apk_abspath below.
        string ApkPath = GetCurrentVersionApkPath();

        // Depends on s_AppName from SetAppName; the update_data asset supplies the base config
        // that the lines below patch.
        string configPath = string.Format("{0}/ExtraAssets/update_data", s_AppName);
        TextAsset config = AssetService.Get().LoadResource<TextAsset>(configPath);
        if (config == null)
        {
            Debug.LogErrorFormat("fail to read update config, name:{0}", configPath);
            return null;
        }
        var Configdata = JsonUtility.FromJson<UpdateConfigData>(config.text);
        // Debug builds and every environment other than RELEASE point the manager at the test
        // server list.
        if (UnityEngine.Debug.isDebugBuild || EnvManager.Get().GetEnv() != EnvManager.EnvType.RELEASE)
        {
            Configdata.basic_version.m_server_url_list = Configdata.basic_version.m_server_url_list_test;
        }
        if (Configdata.basic_version.m_server_url_list.Length >= 1)
        {
            Debug.Log("GetApkApdateNotFirstExtractConfig:m_server_url_list=" + Configdata.basic_version.m_server_url_list[0]);
        }
        else
        {
            Debug.Log("GetApkApdateNotFirstExtractConfig:m_server_url_list is empty");
        }
        // Storage paths and the version string are filled in at runtime, so the asset needs no
        // device-specific values.
        Configdata.apollo_path = Application.persistentDataPath;
        Configdata.log_save_path = Application.persistentDataPath;
        Configdata.basic_diffupdata.m_diff_config_save_path = Application.persistentDataPath;
        Configdata.basic_diffupdata.m_diff_temp_path = Application.persistentDataPath;
        Configdata.basic_diffupdata.m_apk_abspath = ApkPath;
        Configdata.basic_version.m_current_version_str = Application.version;

        // This runs after ResetUpdateData in ApolloUpdateGame, so the value survives the reset
        // that clears jumpUrlIOS.
        s_UpdateData.jumpUrlIOS = Configdata.basic_version.jump_url_ios;

        return JsonUtility.ToJson(Configdata);
    }
    private IEnumerator ApolloUpdateGame()
    {
        Debug.Log("now start to update");
        IIPSMobileVersionCallBackInterface versionCallback = new ApolloVersionCallback();
        IIPSMobileVersion versionFactory = new IIPSMobileVersion();
        string config = null;

        // Must run before the manager is created. needUpdate starts true, so the loop below waits
        // for OnGetNewVersionInfo instead of exiting at once, and flags left from an earlier
        // attempt are cleared.
        ResetUpdateData();

        config = GetApkApdateNotFirstExtractConfig();

        Debug.Log("update game config:" + config);
        m_VersionPlugin = versionFactory.CreateVersionMgr(versionCallback, config);
        if (m_VersionPlugin != null)
        {
            // On a false result the manager's last error is read and sent to Lua under
            // patch_start, the manager is torn down, and the coroutine ends.
            bool isUpdate = m_VersionPlugin.MgrCheckAppUpdate();
            if (!isUpdate)
            {
                s_UpdateData.updateError = m_VersionPlugin.MgrGetVersionMgrLastError();
                ApolloUpdateErrorData eventData = new ApolloUpdateErrorData();
                eventData.eventID = "patch_start";
                eventData.errorCode = (int)s_UpdateData.updateError;
                LuaService lua = LuaService.Get();
                lua.ChannelEvent(eventData);
                Debug.Log("MgrCheckAppUpdate false");
                m_VersionPlugin.MgrUnitVersionManager();
                versionFactory.DeleteVersionMgr();
                // 出错后结束
                yield break;
            }

            if (m_VersionPlugin != null)
            {
                // Each frame the loop checks the flags set by the callbacks, then calls MgrPoll
                // and yields. It exits on a non-zero error, when no update is needed, when the
                // user declines (userUpdate 2), or after starting the APK install; while
                // userUpdate is 0 it just keeps polling.
                while (s_UpdateData.updateError == 0)
                {
                    // WIN端比较特殊，手动调用Poll让其往后执行
                    if (s_UpdateData.needUpdate == false)
                    {
                        // 如果检测下来不需要更新，那么认为已经OK了
                        break;
                    }

                    if (s_UpdateData.userUpdate == 1)
                    {
                        // 当不需要下载(全包),那么直接开始安装下一阶段流程
                        if (s_UpdateData.getNewVersion)
                        {
                            // getNewVersion is cleared so MgrSetNextStage(true) runs only once for
                            // each new-version report.
                            s_UpdateData.getNewVersion = false;
                            m_VersionPlugin.MgrSetNextStage(true);
                            Debug.Log("get new version!");
                        }

                        // 全部更新成功
                        if (s_UpdateData.updateSuccess)
                        {
                            Debug.Log("update success");
                        }

                        // 通知安装了，可以开始安装了
                        if (s_UpdateData.noticeInstall)
                        {
                            Debug.Log("now start install apk");
                            m_VersionPlugin.InstallApk(s_UpdateData.apkPath);
                            break;
                        }
                    }
                    else if (s_UpdateData.userUpdate == 2)
                    {
                        break;
                    }

                    m_VersionPlugin.MgrPoll();
                    yield return null;
                }
                Debug.Log("apk update completed");
                // Cleanup runs after every loop exit, as after a failed check.
                m_VersionPlugin.MgrUnitVersionManager();
            }

            // The factory's manager is deleted on this path and on the early-error path above.
            versionFactory.DeleteVersionMgr();
            yield return null;
        }
    }
   
    public void OnRecvLaunchParams(string queryString)
    {
        // The query string is logged and passed unchanged to Lua's LaunchEvent.
        UnityEngine.Debug.LogFormat("[slk] queryString: {0}", queryString);
        LuaService lua = LuaService.Get();
        lua.LaunchEvent(queryString);
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            // Lua gets application_focus every time focus is gained; only on iPhone does it also
            // get the reconnect foreground and background events.
            ApolloEventData eventData = new ApolloEventData();
            eventData.eventID = "application_focus";
            LuaService lua = LuaService.Get();
            lua.ChannelEvent(eventData);

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                eventData = new ApolloEventData();
                eventData.eventID = "reconnect_start_foreground";
                lua.ChannelEvent(eventData);
            }
        }
        else
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                ApolloEventData eventData = new ApolloEventData();
                eventData.eventID = "reconnect_start_background";
                LuaService lua = LuaService.Get();
                lua.ChannelEvent(eventData);
            }
        }
        // Runs on both focus gain and focus loss, and passes hasFocus straight through.
        GVoiceService.Get().GvoicePause(hasFocus);
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Pausing reports the backend status and resuming reports the frontend status.
            SDKService.Tp2SetGameStatus(Tp2GameStatus.BACKEND);
        }
        else
        {
            SDKService.Tp2SetGameStatus(Tp2GameStatus.FRONTEND);
        }
    }

	public void StartApolloUpdateApp()
	{
        // Each call starts a new coroutine, and all of them share the static s_UpdateData.
        StartCoroutine(ApolloUpdateGame());
	}

    // <summary>
    // 需要在每次提示用户进行版本更新前调用
    // </summary>
    public void ResetUpdateData()
    {
        s_UpdateData.getNewVersion = false;
        s_UpdateData.updateError = 0;
        s_UpdateData.updateSuccess = false;
        s_UpdateData.noticeInstall = false;
        s_UpdateData.needUpdate = true;
        s_UpdateData.userUpdate = 0;
        s_UpdateData.apkPath = string.Empty;
        s_UpdateData.jumpUrlIOS = string.Empty;
    }

	public void SetUserUpdate(bool userUpdate)
	{
		// true maps to 1 (proceed) and false maps to 2 (stop); these are the values the update
		// loop checks.
		s_UpdateData.userUpdate = userUpdate ? 1 : 2;
	}
	
	// 设置应用名
	public void SetAppName(string appName)
	{
		s_AppName = appName;
	}

    public void AppInstall()
    {
        if (m_VersionPlugin != null)
        {
            // Does nothing until ApolloUpdateGame has created the manager; it installs whatever
            // path OnNoticeInstallApk stored, which is empty after ResetUpdateData.
            m_VersionPlugin.InstallApk(s_UpdateData.apkPath);
        }        
    }
}
