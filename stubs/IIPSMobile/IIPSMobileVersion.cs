// Stand-in for the update SDK's (IIPSMobile) version manager and the update server it asks: it reads
// the config ChannelUtils gives it, reads the server's answer from the config's first server URL (an
// http(s) URL, or a file shipped under the streaming assets), and answers through the callback
// interface as it is polled.
using System;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace IIPSMobile
{
    public interface IIPSMobileVersionMgrInterface
    {
        bool MgrCheckAppUpdate();
        uint MgrGetVersionMgrLastError();
        void MgrSetNextStage(bool goOn);
        void MgrPoll();
        bool InstallApk(string path);
        void MgrUnitVersionManager();
    }

    public class IIPSMobileVersion
    {
        private IIPSMobileVersionMgr m_Mgr;

        public IIPSMobileVersionMgrInterface CreateVersionMgr(IIPSMobileVersionCallBackInterface callback, string config)
        {
            m_Mgr = new IIPSMobileVersionMgr(callback, config);
            return m_Mgr;
        }

        public void DeleteVersionMgr()
        {
            if (m_Mgr != null)
            {
                m_Mgr.MgrUnitVersionManager();
                m_Mgr = null;
            }
        }
    }

    /// <summary>
    /// Check (first poll after MgrCheckAppUpdate): reads the server's answer and reports the new
    /// version, then waits for MgrSetNextStage(true). Patch: each poll adds m_nMaxDownloadSpeed bytes
    /// (all at once when it is 0) and reports progress; at the end OnSuccess and OnNoticeInstallApk.
    /// </summary>
    public class IIPSMobileVersionMgr : IIPSMobileVersionMgrInterface
    {
        /// <summary>
        /// The config could not be read or names no server.
        /// </summary>
        public const uint ERROR_CONFIG = 1;
        /// <summary>
        /// The update server gave no readable answer.
        /// </summary>
        public const uint ERROR_NO_ANSWER = 2;

        private enum State
        {
            IDLE,
            CHECK,
            WAIT_USER,
            PATCH,
            INSTALL,
            DONE,
        }

        // The config fields the stand-in reads (ChannelUtils.UpdateConfigData as JSON); the JSON reader
        // fills these fields.
#pragma warning disable 0649
        private class Config
        {
            public DiffData basic_diffupdata;
            public VersionData basic_version;
        }

        private class DiffData
        {
            public string m_diff_temp_path;
            public long m_nMaxDownloadSpeed;
        }

        private class VersionData
        {
            public string[] m_server_url_list;
            public string m_current_version_str;
            public int m_connect_timeout_ms;
        }

        // The update server's answer; OnActionMsg gets its whole text.
        private class Answer
        {
            public uint m_error_code;
            public string m_new_version;
            public ulong m_download_size;
            public int m_update_stredge;
            public string m_custom_str;
        }
#pragma warning restore 0649

        private static readonly JsonSerializerOptions s_JsonOptions = new JsonSerializerOptions { IncludeFields = true };

        private IIPSMobileVersionCallBackInterface m_Callback;
        private Config m_Config;
        private State m_State = State.IDLE;
        private uint m_LastError;
        private ulong m_TotalSize;
        private ulong m_NowSize;
        private string m_ApkPath;

        public IIPSMobileVersionMgr(IIPSMobileVersionCallBackInterface callback, string config)
        {
            m_Callback = callback;
            m_Config = Parse<Config>(config);
        }

        public bool MgrCheckAppUpdate()
        {
            if (m_Config == null || m_Config.basic_diffupdata == null || m_Config.basic_version == null
                || m_Config.basic_version.m_server_url_list == null || m_Config.basic_version.m_server_url_list.Length == 0
                || string.IsNullOrEmpty(m_Config.basic_version.m_server_url_list[0]))
            {
                m_LastError = ERROR_CONFIG;
                return false;
            }
            m_State = State.CHECK;
            return true;
        }

        public uint MgrGetVersionMgrLastError()
        {
            return m_LastError;
        }

        public void MgrSetNextStage(bool goOn)
        {
            if (m_State == State.WAIT_USER)
            {
                m_State = goOn ? State.PATCH : State.DONE;
            }
        }

        public void MgrPoll()
        {
            if (m_State == State.CHECK)
            {
                Check();
            }
            else if (m_State == State.PATCH)
            {
                Download();
            }
        }

        public bool InstallApk(string path)
        {
            if (m_State != State.INSTALL || path != m_ApkPath)
            {
                return false;
            }
            m_State = State.DONE;
            return true;
        }

        public void MgrUnitVersionManager()
        {
            m_State = State.DONE;
        }

        private void Check()
        {
            string text = ReadAnswer(m_Config.basic_version.m_server_url_list[0]);
            Answer answer = Parse<Answer>(text);
            if (answer == null)
            {
                Fail(IIPSMobileVersionCallBack.VERSIONSTAGE.CHECK, ERROR_NO_ANSWER);
                return;
            }
            if (answer.m_error_code != 0)
            {
                Fail(IIPSMobileVersionCallBack.VERSIONSTAGE.CHECK, answer.m_error_code);
                return;
            }
            if (!string.IsNullOrEmpty(answer.m_custom_str))
            {
                m_Callback.OnActionMsg(text);
            }

            IIPSMobileVersionCallBack.VERSIONINFO info = new IIPSMobileVersionCallBack.VERSIONINFO();
            if (IsNewer(answer.m_new_version, m_Config.basic_version.m_current_version_str))
            {
                info.needDownloadSize = answer.m_download_size;
            }
            info.isForcedUpdating = (byte)(answer.m_update_stredge == 1 ? 1 : 0);
            m_TotalSize = info.needDownloadSize;
            m_NowSize = 0;
            m_ApkPath = Path.Combine(m_Config.basic_diffupdata.m_diff_temp_path ?? string.Empty, answer.m_new_version + ".apk");
            m_State = m_TotalSize > 0 ? State.WAIT_USER : State.DONE;
            m_Callback.OnGetNewVersionInfo(info);
        }

        private void Download()
        {
            ulong left = m_TotalSize - m_NowSize;
            long step = m_Config.basic_diffupdata.m_nMaxDownloadSpeed;
            m_NowSize += step > 0 && (ulong)step < left ? (ulong)step : left;
            m_Callback.OnProgress(IIPSMobileVersionCallBack.VERSIONSTAGE.PATCH, m_TotalSize, m_NowSize);
            if (m_NowSize == m_TotalSize)
            {
                m_State = State.INSTALL;
                m_Callback.OnSuccess();
                m_Callback.OnNoticeInstallApk(m_ApkPath);
            }
        }

        private void Fail(IIPSMobileVersionCallBack.VERSIONSTAGE stage, uint errorCode)
        {
            m_LastError = errorCode;
            m_State = State.DONE;
            m_Callback.OnError(stage, errorCode);
        }

        /// <summary>
        /// An http(s) URL is fetched (hosts point at this machine); anything else is a file, a
        /// relative path being under the streaming assets. Null when there is no answer.
        /// </summary>
        private string ReadAnswer(string url)
        {
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    using (HttpClient client = new HttpClient())
                    {
                        if (m_Config.basic_version.m_connect_timeout_ms > 0)
                        {
                            client.Timeout = TimeSpan.FromMilliseconds(m_Config.basic_version.m_connect_timeout_ms);
                        }
                        return client.GetStringAsync(url).GetAwaiter().GetResult();
                    }
                }
                string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
                return File.ReadAllText(Path.Combine(UnityEngine.Application.streamingAssetsPath, path));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static bool IsNewer(string newVersion, string currentVersion)
        {
            if (string.IsNullOrEmpty(newVersion))
            {
                return false;
            }
            Version newer;
            Version current;
            if (Version.TryParse(newVersion, out newer) && Version.TryParse(currentVersion, out current))
            {
                return newer > current;
            }
            return newVersion != currentVersion;
        }

        private static T Parse<T>(string json) where T : class
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                return JsonSerializer.Deserialize<T>(json, s_JsonOptions);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
