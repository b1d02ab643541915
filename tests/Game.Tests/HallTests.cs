/*
 * Tests EnvManager host selection and the hall calls of NSDKService and PingUtils, checked through
 * what reaches Lua or the log on disk. StartApp resets EnvManager's singleton and, if given,
 * writes a server entry config. It also installs a main script whose OnAppEvent keeps the last
 * JSON in the global lastAppEvent, which the tests read back.
 */
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class HallTests
{
    // A fresh environment manager, as a fresh start of the program has.
    static void StartApp(string serverConfig = null)
    {
        // The private static s_Singleton is cleared by reflection before the engine restarts;
        // renaming that field breaks this only at run time.
        typeof(EnvManager).GetField("s_Singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TestEngine.Start();
        if (serverConfig != null)
        {
            TestEngine.Write("Resources/game/ExtraAssets/game_server_entry_config.json", serverConfig);
        }
        TestEngine.Write("Resources/lua/main.txt", "function OnAppEvent(json) lastAppEvent = json end");
        TestEngine.StartApp();
    }

    [Fact]
    public void TheTestEnvironmentGivesTheTestHostsResolvedOnThisMachine()
    {
        StartApp();
        // The release hosts, read first, give way to the test hosts.
        Assert.Equal("127.0.0.1:8094 localhost 127.0.0.1 127.0.0.1:8092", TestEngine.Lua(@"
            local env = CS.EnvManager.Get()
            local release = env:GetNSDKIPWithPort(true)
            env:SetEnv(CS.EnvManager.EnvType.TEST)
            return release .. ' ' .. env:GetNSDKHost(false) .. ' ' .. env:GetNSDKIPWithPort(false) .. ' ' .. env:GetNSDKIPWithPort(true)"));
    }

    [Fact]
    public void AfterLoginTheHallAnswersReachLuaAsAppEvents()
    {
        StartApp();
        // The reconnect answer is saved before QueryPlayerInfo overwrites lastAppEvent, so both
        // answers come back in one string.
        string answers = (string)TestEngine.Lua(@"
            CS.EnvManager.Get():SetEnv(CS.EnvManager.EnvType.TEST)
            CS.NSDKService.Get():InitAdapterAfterLogin('{""openid"":""o1""}')
            CS.NSDKService.Reconnect()
            local reconnect = lastAppEvent
            CS.NSDKService.QueryPlayerInfo('me', 2)
            return reconnect .. ' ' .. lastAppEvent");
        // The reconnect reports the TEST host with port 8092.
        Assert.Contains("{\"eID\":\"Reconnect\",\"eType\":\"nsdk\",\"ePath\":\"\",\"ePara\":{\"host\":\"127.0.0.1:8092\",\"ret\":0}}", answers);
        Assert.Contains("\"query\":\"me\",\"backString\":\"\",\"loginInfo\":{\"openid\":\"o1\"}", answers);
    }

    [Fact]
    public void ACheckPointIsReportedOncePerLogin()
    {
        StartApp();
        // The repeated call adds no line and the call with 6 adds one. After the new login,
        // checkpoint 5 is written again, giving three lines.
        NSDKService.CheckPointTlogReport(9, 0, "qq", 5);
        NSDKService.CheckPointTlogReport(9, 0, "qq", 5);
        NSDKService.CheckPointTlogReport(9, 0, "qq", 6);
        NSDKService.Get().InitAdapterAfterLogin("{\"openid\":\"o1\"}");
        NSDKService.CheckPointTlogReport(9, 0, "qq", 5);

        string[] lines = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "NSDK", "tlog.txt"));
        Assert.Equal(3, lines.Length);
        Assert.StartsWith("ClientCheckPoint|", lines[0]);
        // table|...|openID|loginSerialID|serialID|appID: a new login gives a new serial ID.
        string[][] fields = { lines[0].Split('|'), lines[1].Split('|'), lines[2].Split('|') };
        Assert.Equal(new[] { "5", "6", "5" }, new[] { fields[0][10], fields[1][10], fields[2][10] });
        Assert.Equal(fields[0][9], fields[1][9]);
        Assert.NotEqual(fields[0][9], fields[2][9]);
    }

    /// <summary>
    /// Starts a ping, then pumps frames with 5 ms sleeps, up to 200 times, until an app event
    /// arrives; returns null if none came.
    /// </summary>
    static string Ping()
    {
        TestEngine.Lua("lastAppEvent = nil CS.PingUtils.Get():PingServer()");
        for (int i = 0; i < 200 && TestEngine.Lua("return lastAppEvent") == null; i++)
        {
            TestEngine.Frames(1);
            Thread.Sleep(5);
        }
        return (string)TestEngine.Lua("return lastAppEvent");
    }

    [Fact]
    public void PingReportsATimeOutWithoutAServerAndTheRoundTripToIt()
    {
        StartApp("{\"release\":\"127.0.0.1\"}");
        EnvManager.Get().SetEnv(EnvManager.EnvType.TEST);
        Assert.Equal("{\"eID\":\"ping_info\",\"ePara\":{\"isTimeOut\":true,\"pingTime\":0}}", Ping());
        EnvManager.Get().SetEnv(EnvManager.EnvType.RELEASE);
        Assert.StartsWith("{\"eID\":\"ping_info\",\"ePara\":{\"isTimeOut\":false,", Ping());
    }
}
