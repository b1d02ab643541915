/*
 * Drives the game's Lua layer through TestEngine. Each test starts a fresh engine and writes a
 * main.txt whose global handlers copy what they receive into Lua globals. It then runs chunks with
 * TestEngine.Lua and reads those globals back. The checks cover C# types reached from Lua as CS.*
 * objects, an asset callback that needs a frame to arrive, a C# exception caught by pcall, channel
 * events sent to OnChannelEvent, and a Lua table passed where a struct argument is expected.
 */
using UnityEngine;
using Xunit;

public class LuaTests
{
    static void StartApp()
    {
        TestEngine.Start();
        // The handlers only store into the globals lastEvent and lastAppEvent, so later chunks can
        // return them to the C# side.
        TestEngine.Write("Resources/lua/main.txt", @"
            function OnChannelEvent(d) lastEvent = d.eventID end
            function OnAppEvent(json) lastAppEvent = json end");
        TestEngine.StartApp();
    }

    [Fact]
    public void LuaUsesWrappedAndReflectedClasses()
    {
        StartApp();
        // StartApp runs one frame, and by then the app-start event has reached OnAppEvent as this
        // JSON text.
        Assert.Equal("{\"eID\":\"app_start\"}", TestEngine.Lua("return lastAppEvent"));

        Assert.Equal("new:42:true", TestEngine.Lua(@"
            local data = CS.ApolloUpdateData()
            data.msg = 'new'
            data.size = 42
            return data.msg .. ':' .. tostring(data.size) .. ':' .. tostring(CS.AudioService.Get().m_AudioEnable)"));

        TestEngine.Lua(@"CS.AssetService.Get():LoadAsset('config/audio_config', 4, true, function(d) loaded = d.assetName end)");
        // The load completes through the frame loop, so loaded stays nil until a frame has run.
        TestEngine.Frames(1);
        Assert.Equal("config/audio_config", TestEngine.Lua("return loaded"));
    }

    [Fact]
    public void ACSharpExceptionBecomesALuaError()
    {
        StartApp();
        string message = (string)TestEngine.Lua(@"
            local ok, err = pcall(function() CS.AudioService.Get():SetChannelVolume(9, 1) end)
            return tostring(ok) .. ' ' .. tostring(err)");
        Assert.StartsWith("false ", message);
        Assert.Contains("c# exception:System.IndexOutOfRangeException", message);
        // The Lua state still answers after the error, and Lua numbers come back to C# as double.
        Assert.Equal(3.0, TestEngine.Lua("return 1 + 2"));
    }

    [Fact]
    public void ChannelEventsReachTheLuaHandler()
    {
        StartApp();
        LuaService.Get().ChannelEvent(new ApolloUpdateData { eventID = "update_app_optional" });
        Assert.Equal("update_app_optional", TestEngine.Lua("return lastEvent"));
    }

    [Fact]
    public void ATableStandsForAStructArgumentFollowedByOthers()
    {
        PanelTests.StartApp();
        // The first table is given where a struct is expected. Its x and y land in localPosition
        // while z = 0.5 shows up as the scale. The arguments after it still reach the call, as
        // '%widget' fills the title.
        TestEngine.Lua("ps:CreatePanelInstanceWithAttach('hud', { x = 10, y = -20, z = 0.5 }, nil, nil, false, false, 0, nil, '%widget', { score = 7, icon = 'star' })");
        Transform hud = PanelTests.Panel("hud");
        Assert.Equal(new Vector3(10, -20, 0), hud.localPosition);
        Assert.Equal(0.5f, hud.localScale.x);
        Assert.Equal("Score: 7", hud.Find("title").GetComponent<UILabel>().text);
    }
}
