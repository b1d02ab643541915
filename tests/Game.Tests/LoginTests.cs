/*
 * Drives ApolloService through login, connect throttling, payment, sharing, wake-up, notices and
 * location, and checks the channel events that reach Lua. StartApp's main script appends each
 * event's eventID to a list and keeps the last event of each ID in last. Events joins the IDs with
 * spaces and empties the list, so each check sees only what happened since the previous call.
 * StartApp drains the startup events before handing back the ApolloService.
 */
using System.IO;
using Apollo;
using UnityEngine;
using Xunit;

public class LoginTests
{
    // The app with a main script that lists the channel events it gets and keeps the last of each.
    static ApolloService StartApp()
    {
        TestEngine.Start();
        TestEngine.Write("Resources/lua/main.txt", @"
            events = {}
            last = {}
            function OnChannelEvent(d) events[#events + 1] = d.eventID; last[d.eventID] = d end
            function Events() local e = table.concat(events, ' '); events = {}; return e end");
        TestEngine.StartApp();
        // Startup raises channel events of its own; draining them here keeps them out of each
        // test's first check.
        TestEngine.Lua("Events()");
        return ChannelService.GetApolloService();
    }

    static string Events()
    {
        return (string)TestEngine.Lua("return Events()");
    }

    [Fact]
    public void LuaLogsInAsGuestThroughTheGatewayWhichRefreshesTheSkey()
    {
        ApolloService channel = StartApp();
        TestEngine.Lua("CS.ChannelService.GetApolloService():Login('guest')");

        Assert.Equal("get_authorization login_connect login_success", Events());
        Assert.Equal("guest", TestEngine.Lua("return last.login_success.loginType"));
        // The uin is the one the gateway's login reply gave (0 before it).
        Assert.NotEqual(0UL, channel.GetUin());
        // Lua numbers are doubles, so the uin is compared after conversion to double.
        Assert.Equal((double)channel.GetUin(), TestEngine.Lua("return last.login_success.uin"));

        string skey = channel.GetSkey();
        // One step leaves the skey alone and a second replaces it, so the refresh falls between
        // them, and it raises no channel event.
        TestEngine.Frames(1, 1000f);
        Assert.Equal(skey, channel.GetSkey());
        TestEngine.Frames(1, 1000f);
        Assert.NotEqual(skey, channel.GetSkey());
        Assert.Equal(string.Empty, Events());
    }

    [Fact]
    public void ThreeFailedConnectsThrottleTheNextLoginAlsoAfterARestart()
    {
        ApolloService channel = StartApp();
        channel.Login("guest");
        channel.Logout();
        Events();
        // With the account signed out the gateway refuses each connect.
        for (int i = 0; i < 3; i++)
        {
            // Each refused connect raises login_game_center and then show_login.
            channel.InitializeConnector();
        }
        Assert.Equal("login_game_center show_login login_game_center show_login login_game_center show_login", Events());

        // After three failures the login is refused with cant_login instead of connecting.
        channel.Login("guest");
        Assert.Equal("show_login cant_login", Events());

        GameObject app = GameObject.Find("app_main");
        // Replacing AppMain over two frames acts as a restart; the refusal after it shows that the
        // throttle outlives the AppMain.
        Object.Destroy(app.GetComponent<AppMain>());
        TestEngine.Frames(1);
        app.AddComponent<AppMain>();
        TestEngine.Frames(1);
        Events();
        ChannelService.GetApolloService().Login("guest");
        Assert.Equal("show_login cant_login", Events());
    }

    [Fact]
    public void PayAnswersUnpaidUnlessPaidAndAsksForARelogin()
    {
        ApolloService channel = StartApp();
        channel.Login("guest");
        Events();
        // The switch is out of Lua's reach.
        TestEngine.Lua("pcall(function() CS.Apollo.IApolloPayService.Answer = CS.Apollo.APO_PAY_RESULT.APO_PAY_RESULT_SUCC end)");
        channel.Pay("60", 1, "1");
        Assert.Equal("midas_pay_result", Events());
        Assert.Equal("cancel coin 0", TestEngine.Lua("local p = last.midas_pay_result return p.payResult .. ' ' .. p.payType .. ' ' .. p.realSaveNum"));

        try
        {
            // Answer is static and shared with later tests, so the finally block puts the default
            // cancel back.
            IApolloPayService.Answer = APO_PAY_RESULT.APO_PAY_RESULT_SUCC;
            channel.Pay("60", 1, "1");
            Assert.Equal("success coin 60", TestEngine.Lua("local p = last.midas_pay_result return p.payResult .. ' ' .. p.payType .. ' ' .. p.realSaveNum"));
            channel.PayQQVIP(true);
            Assert.Equal("success qq_svip", TestEngine.Lua("local p = last.midas_pay_result return p.payResult .. ' ' .. p.payType"));
        }
        finally
        {
            IApolloPayService.Answer = APO_PAY_RESULT.APO_PAY_RESULT_CANCEL;
        }

        channel.Logout();
        Events();
        channel.Pay("60", 1, "1");
        // Paying while logged out asks for a relogin instead of giving a pay result.
        Assert.Equal("login_needed_pop", Events());
    }

    [Fact]
    public void ShareInviteAndScreenshot()
    {
        ApolloService channel = StartApp();
        // An invite share raises the background start and then reports its result.
        channel.Share("game", "INVITE", "title", "desc", "http://localhost/invite", "qq");
        Assert.Equal("start_share_backgroud channel_share_result", Events());
        Assert.Equal(0.0, TestEngine.Lua("return last.channel_share_result.result"));
        // A share answered with no result has failed.
        channel.ShareEventCallback(null);
        Assert.Equal(1.0, TestEngine.Lua("return last.channel_share_result.result"));

        // A screenshot goes to the platform signed in with, as a file for QQ.
        channel.Login("qq");
        Events();
        // Exactly one PNG must land in the shareImage write folder, sized as the 64 by 32
        // rectangle.
        channel.ShareImage(true, "qq", new Rect(0, 0, 64, 32));
        Assert.Equal("start_share_backgroud channel_share_result", Events());
        string[] files = Directory.GetFiles(PathUtil.GetWritePath("shareImage"), "*.png");
        byte[] png = File.ReadAllBytes(Assert.Single(files));
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[0..4]);
        // IHDR: width and height, big-endian
        Assert.Equal(64, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
        Assert.Equal(32, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
    }

    [Fact]
    public void WakeUpSendsTheFriendRoomAndGameCenterUntilLogout()
    {
        ApolloService channel = StartApp();
        IApolloQuickLoginService quickLogin = (IApolloQuickLoginService)IApollo.Instance.GetService(ApolloServiceType.E_Service_QuickLogin);
        ApolloWakeupInfo wakeup = new ApolloWakeupInfo();
        wakeup.Platform = ApolloPlatform.E_Platform_WX;
        wakeup.state = ApolloWakeState.E_Wake_NotLogin;
        wakeup.MessageExt = "FriendRoom_8866_WX_GameCenter";
        // The message ext carries the friend room password 8866 and the WeChat game center, as the
        // Lua check below reads back.
        quickLogin.Notify(wakeup);

        Assert.Equal("set_auto_login_platform friendroom login_game_center", Events());
        Assert.Equal("wechat 8866 WXGameCenter", TestEngine.Lua(
            "return last.set_auto_login_platform.platform .. ' ' .. last.friendroom.password .. ' ' .. last.login_game_center.loginCenterType"));

        // Logged out before any gateway connection.
        channel.Logout();
        // The logout resets the game center type to other.
        Assert.Equal("other", TestEngine.Lua("return last.login_game_center.loginCenterType"));
    }

    [Fact]
    public void NoticesBeforeLoginAreThePublishedOnesOfSceneOne()
    {
        ApolloService channel = StartApp();
        string notices = TestEngine.Write("StreamingAssets/notice/1.txt", "Down for maintenance\nBack at 04:00\n");
        channel.ShowNotice("1");
        Assert.Equal("get_notice_before_login", Events());
        // The two-line notice file marks the server off and gives two notices.
        Assert.Equal("true 2 Back at 04:00", TestEngine.Lua(
            "local n = last.get_notice_before_login return tostring(n.offServer) .. ' ' .. n.noticeCount .. ' ' .. n.noticeList[1]"));

        File.Delete(notices);
        channel.ShowNotice("1");
        // Without the file there are no notices and the server is not marked off.
        Assert.Equal("false 0", TestEngine.Lua(
            "local n = last.get_notice_before_login return tostring(n.offServer) .. ' ' .. n.noticeCount"));
    }

    [Fact]
    public void LocationIsTheDevicePositionOrFailsWithoutOne()
    {
        ApolloService channel = StartApp();
        try
        {
            // The location is cleared in the finally block so later tests see a device without
            // one.
            Input.SetLocation(new double[] { 116.5, 39.75 });
            channel.GetLocationInfo();
            Assert.Equal("location_info", Events());
            Assert.Equal("0 116.5 39.75", TestEngine.Lua("local l = last.location_info return l.result .. ' ' .. l.longitude .. ' ' .. l.latitude"));
        }
        finally
        {
            Input.SetLocation(null);
        }
        channel.GetLocationInfo();
        // Without a position the result is 1, with desc unknown.
        Assert.Equal("1 unknown", TestEngine.Lua("local l = last.location_info return l.result .. ' ' .. l.desc"));
    }
}
