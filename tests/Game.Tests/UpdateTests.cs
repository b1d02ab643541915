/*
 * Drives the app's update check, channel events, focus and pause messages and native pre-download
 * notices through a test engine, and asserts what reaches Lua or the managed callbacks. StartApp
 * points the update config at a server URL and installs a Lua script that logs each channel event
 * as short text. UpdateApp serves an answer, starts the check through Lua and drains that log.
 * Engine frames are advanced between steps so checks and downloads can progress.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using IIPSMobile;
using UnityEngine;
using Xunit;

public class UpdateTests
{
    const string ConfigPath = "Resources/game/ExtraAssets/update_data.json";

    // The update server's answer at serverUrl; each channel event after the start is kept with its values.
    static void StartApp(string serverUrl)
    {
        TestEngine.Start();
        string config = File.ReadAllText(Path.Combine(TestEngine.DataFolder, ConfigPath));
        // serverUrl replaces the quoted default along with its quotes, so callers pass a quoted
        // URL; an empty string leaves no URL value.
        TestEngine.Write(ConfigPath, config.Replace("\"update/app_update.json\"", serverUrl));
        // Update offers are logged as event:size:message, progress as whole updated/total bytes,
        // and errors and patch starts with their code (nil when absent); Events() joins the log
        // with spaces and empties it.
        TestEngine.Write("Resources/lua/main.txt", @"
            events = {}
            function OnChannelEvent(d)
                local e = d.eventID
                if e == 'update_app_optional' or e == 'update_app_force' then e = e .. ':' .. d.size .. ':' .. d.msg
                elseif e == 'app_update_progress' then e = e .. ':' .. math.floor(d.updatedSize) .. '/' .. math.floor(d.totalSize)
                elseif e == 'app_update_error' or e == 'patch_start' then e = e .. ':' .. tostring(d.errorCode) end
                events[#events + 1] = e
            end
            function OnLaunchEvent(query) launch = query end
            function Events() local e = table.concat(events, ' '); events = {}; return e end");
        TestEngine.StartApp();
        // Drains events raised during start-up so each test sees only what it triggers.
        TestEngine.Lua("Events()");
    }

    static object UpdateApp(string answer, TestHttpServer server)
    {
        // A null answer keeps whatever the server already holds, which after Files.Clear is
        // nothing.
        if (answer != null)
        {
            server.Files["/update"] = System.Text.Encoding.UTF8.GetBytes(answer);
        }
        TestEngine.Lua("CS.ChannelService.GetApolloService():UpdateApp()");
        return TestEngine.Lua("return Events()");
    }

    [Fact]
    public void AnAcceptedOptionalUpdateIsDownloadedAndInstalled()
    {
        using (TestHttpServer server = new TestHttpServer())
        {
            StartApp("\"" + server.Url + "/update\"");
            // 3.5 MiB is offered as 3; the message's \n becomes a line break.
            Assert.Equal("update_app_optional:3:New\nversion", UpdateApp(
                "{\"m_new_version\":\"1.2.0\",\"m_download_size\":3670016,\"m_update_stredge\":0,\"m_custom_str\":\"New\\\\nversion\"}", server));
            TestEngine.Lua("CS.ChannelService.GetApolloService():SetUserUpdate(true)");
            TestEngine.Frames(5);
            // The 3670016-byte download arrives in two progress steps, the first at 2097152 bytes
            // (2 MiB), before success and install.
            Assert.Equal("app_update_progress:2097152/3670016 app_update_progress:3670016/3670016 app_download_success app_install",
                TestEngine.Lua("return Events()"));
        }
    }

    [Fact]
    public void ACheckWithoutAServerSendsPatchStartWithTheError()
    {
        StartApp("");
        Assert.Equal("patch_start:1", UpdateApp(null, null));
    }

    [Fact]
    public void AnErrorNoAnswerOrNoNewVersionEndsTheUpdateAndADeclineDownloadsNothing()
    {
        using (TestHttpServer server = new TestHttpServer())
        {
            StartApp("\"" + server.Url + "/update\"");
            Assert.Equal("app_update_error:7", UpdateApp("{\"m_error_code\":7}", server));
            TestEngine.Frames(3);
            server.Files.Clear();
            // With /update removed the server has no answer, which the check reports as error code
            // 2.
            Assert.Equal("app_update_error:2", UpdateApp(null, server));
            TestEngine.Frames(3);
            // The same version as the app's (1.0.0): nothing to download.
            Assert.Equal("patch_start:nil", UpdateApp("{\"m_new_version\":\"1.0.0\",\"m_download_size\":100}", server));
            TestEngine.Frames(3);
            // m_update_stredge 1 makes the offer forced; 5767168 bytes (5.5 MiB) is shown as 5,
            // and with no m_custom_str the message is empty.
            Assert.Equal("update_app_force:5:", UpdateApp("{\"m_new_version\":\"2.0\",\"m_download_size\":5767168,\"m_update_stredge\":1}", server));
            TestEngine.Lua("CS.ChannelService.GetApolloService():SetUserUpdate(false)");
            TestEngine.Frames(5);
            // Declining with SetUserUpdate(false) raises no events within five frames, so no
            // download starts.
            Assert.Equal("", TestEngine.Lua("return Events()"));
        }
    }

    [Fact]
    public void FocusPauseAndLaunchParametersReachLuaAndTheAntiCheatSdk()
    {
        StartApp("\"update/app_update.json\"");
        EngineHost.SendApplicationMessage("OnApplicationFocus", true);
        Assert.Equal("application_focus", TestEngine.Lua("return Events()"));

        EngineHost.SendApplicationMessage("OnApplicationPause", true);
        // Pausing moves the anti-cheat status to BACKEND, and resuming moves it back to FRONTEND.
        Assert.Equal(Tp2GameStatus.BACKEND, Tp2Sdk.GameStatus);
        EngineHost.SendApplicationMessage("OnApplicationPause", false);
        Assert.Equal(Tp2GameStatus.FRONTEND, Tp2Sdk.GameStatus);

        GameObject.Find("app_main").GetComponent<ChannelUtils>().OnRecvLaunchParams("room=12&mode=2");
        // The query string reaches OnLaunchEvent unchanged and is kept in the Lua global launch.
        Assert.Equal("room=12&mode=2", TestEngine.Lua("return launch"));
    }

    /// <summary>
    /// Records each notice as text in call order, so one string comparison checks both the values
    /// and their sequence.
    /// </summary>
    class PreDownload : IIPSMobileDataPreDownloadCallBackInterface
    {
        public string Notices = "";
        public void OnGetNewPreDownloadInfo(NEWPREDOWNLOADINFO newVersionInfo) { Notices += "info:" + newVersionInfo.needDownloadSize + " "; }
        public void OnPreDownloadProgress(uint currentSize, uint totalSize) { Notices += "progress:" + currentSize + "/" + totalSize + " "; }
        public void OnPreDownloadError(uint errorCode) { Notices += "error:" + errorCode + " "; }
        public void OnPreDownloadSuccess(PREAPPVERSION newVersion) { Notices += "success:" + newVersion.major + "." + newVersion.minor + " "; }
        public void OnPreDownloadStopSuccess() { Notices += "stopped"; }
    }

    [DllImport("apollo")]
    static extern int apollo_stub_notify(IntPtr callback, int kind, uint a, uint b, uint c, uint d);

    [Fact]
    public void PreDownloadNoticesFromNativeCodeReachTheManagedInterface()
    {
        PreDownload notices = new PreDownload();
        DataPredownloaderCallBack callBack = new DataPredownloaderCallBack(notices);
        callBack.CreateCppDataPredownloaderoCallBack();
        // Native code keeps only function pointers; a collection may run before a notice comes.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        apollo_stub_notify(callBack.mCallBack, 0, 4096, 0, 0, 0);
        // Kind 1 passes a and b as current and total size; kind 3 passes a and b as major and
        // minor version.
        apollo_stub_notify(callBack.mCallBack, 1, 1024, 4096, 0, 0);
        apollo_stub_notify(callBack.mCallBack, 3, 1, 2, 0, 0);
        apollo_stub_notify(callBack.mCallBack, 4, 0, 0, 0, 0);
        callBack.DeleteCppDataPredownloaderoCallBack();
        Assert.Equal("info:4096 progress:1024/4096 success:1.2 stopped", notices.Notices);
        // Deleting the native callback resets mCallBack to IntPtr.Zero.
        Assert.Equal(IntPtr.Zero, callBack.mCallBack);
    }
}
