/*
 * Checks how panels built from a JSON config turn UI input into Lua callbacks. OpenShop writes the
 * panel list, two prefab text files and a main.txt. Its Lua OpenShop parses the config, registers
 * callbacks that append to Lua globals, and creates the shop with two list items. The C# side then
 * finds widgets under ui_root and feeds them presses through Click. Other tests cover the click
 * interval, toggle state, a web image fetched from a TestHttpServer, and a notice panel's URL and
 * anchors.
 */
using System.Text;
using UnityEngine;
using Xunit;

public class PanelEventTests
{
    /// <summary>
    /// The shop repeats one item template under list, whose buy callback is limited by a
    /// clickInterval of 1. It also has a close button that closes the panel when triggered, and a
    /// sound toggle.
    /// </summary>
    const string Config = @"{""panelList"":[
        {""panelID"":""shop"",""panelPrefab"":""ui/shop"",""asyncLoad"":false,
         ""itemConfig"":[{""itemPrefab"":""ui/slot"",""itemRoot"":""list"",
            ""itemWidgetList"":[{""widgetType"":""label"",""widgetName"":""price"",""valueList"":[""price""]}],
            ""itemCallbackList"":[{""callbackID"":""buy"",""widgetName"":""buy"",""eventType"":""click"",""clickInterval"":1}]}],
         ""eventCallbackList"":[
            {""callbackID"":""close"",""widgetName"":""close"",""eventType"":""click"",""closeOnTrigger"":true},
            {""callbackID"":""sound"",""widgetName"":""sound"",""eventType"":""toggle""}]}
    ]}";

    static GameObject OpenShop()
    {
        TestEngine.Start();
        TestEngine.Write("Resources/ui/panels.json", Config);
        // Each prefab line names a child object and the components it is given.
        TestEngine.Write("Resources/ui/shop.prefab", "close: UISprite, UIButtonColor\nsound: UIToggle\nlist: UIGrid\n");
        TestEngine.Write("Resources/ui/slot.prefab", "buy: UISprite\nprice: UILabel\n");
        TestEngine.Write("Resources/lua/main.txt", @"
            function OnDestroyPanel(p) destroyed = p:GetPanelObject().name end
            local ps = CS.PanelService.Get()
            function OpenShop()
                ps:ParsePanelConfig('ui/panels', 1)
                ps:AddEventCallback('shop', 'buy', function(p, go, data) bought = (bought or '') .. data.itemIndex .. ';' end)
                ps:AddEventCallback('shop', 'sound', function(p, go, data) sound = CS.UIToggle.current.value end)
                shop = ps:CreatePanelInstance('shop', false, 0, nil, '%item', { { price = 10 }, { price = 20 } })
            end");
        TestEngine.StartApp();
        // The app has run a while: a clickInterval counts from time 0 for the first click.
        TestEngine.Frames(30);
        TestEngine.Lua("OpenShop()");
        TestEngine.Frames(1);
        return GameObject.Find("ui_root").transform.Find("shop").gameObject;
    }

    // A touch pressed on the widget and released on the next frame, as the UI's input sends it.
    static void Click(GameObject widget)
    {
        // A touch is held at (100, 100) for the whole press, and SetTouches with no arguments
        // clears it after the release.
        Input.SetTouches(new Touch { position = new Vector2(100, 100) });
        UICamera.Notify(widget, "OnPress", true);
        // The frame between press and release makes the down and the up arrive on separate frames.
        TestEngine.Frames(1);
        UICamera.Notify(widget, "OnPress", false);
        Input.SetTouches();
    }

    [Fact]
    public void AClickOnAnItemCallsLuaWithItsIndexAndCloseOnTriggerClosesThePanel()
    {
        GameObject shop = OpenShop();
        // GetChild(1) is the second item, built from { price = 20 }, so the buy callback gets
        // itemIndex 1 and bought becomes "1;".
        Click(shop.transform.Find("list").GetChild(1).Find("buy").gameObject);
        Assert.Equal("1;", TestEngine.Lua("return bought"));

        Click(shop.transform.Find("close").gameObject);
        // OnDestroyPanel has already run during the click, while the object stays under ui_root
        // until the next frame.
        Assert.Equal("shop", TestEngine.Lua("return destroyed"));
        TestEngine.Frames(1);
        Assert.Null(GameObject.Find("ui_root").transform.Find("shop"));
    }

    [Fact]
    public void ASecondClickInsideTheClickIntervalIsDropped()
    {
        GameObject buy = OpenShop().transform.Find("list").GetChild(0).Find("buy").gameObject;
        Click(buy);
        // Each Click runs one frame, so the second press comes 1/30 second after the first. That
        // is well inside the interval of 1, so it adds nothing.
        Click(buy);
        Assert.Equal("0;", TestEngine.Lua("return bought"));
        // 30 more frames move time forward 1 second, enough for the third click to count again.
        TestEngine.Frames(30);
        Click(buy);
        Assert.Equal("0;0;", TestEngine.Lua("return bought"));
    }

    [Fact]
    public void ToggleChangesReachLuaWithTheirState()
    {
        GameObject sound = OpenShop().transform.Find("sound").gameObject;
        // The click turns the toggle on, and the callback reads UIToggle.current.value, so sound
        // becomes true.
        UICamera.Notify(sound, "OnClick", null);
        Assert.Equal(true, TestEngine.Lua("return sound"));
        // Setting value from Lua, with no click at all, also fires the toggle callback, which now
        // reads false.
        TestEngine.Lua(@"
            local t = CS.UnityExt.FindChildByName(shop:GetPanelObject().transform, 'sound')
            t:GetComponent(typeof(CS.UIToggle)).value = false");
        Assert.Equal(false, TestEngine.Lua("return sound"));
    }

    [Fact]
    public void AWebImageShowsTheTextureTheServerSends()
    {
        using (TestHttpServer server = new TestHttpServer())
        {
            // An 8 by 4 RGBA texture, encoded as PNG, is the body served at /face.png.
            server.Files["/face.png"] = new Texture2D(8, 4, TextureFormat.RGBA32, false).EncodeToPNG();
            TestEngine.Start();
            TestEngine.Write("Resources/ui/panels.json", @"{""panelList"":[{""panelID"":""card"",""panelPrefab"":""ui/card"",""asyncLoad"":false,
                ""widgetConfig"":[{""widgetType"":""web_image"",""widgetName"":""face"",""valueList"":[""url""]}]}]}");
            TestEngine.Write("Resources/ui/card.prefab", "face: UITexture\n");
            TestEngine.StartApp();
            TestEngine.Lua(@"
                local ps = CS.PanelService.Get()
                ps:ParsePanelConfig('ui/panels', 1)
                ps:CreatePanelInstance('card', false, 0, nil, '%widget', { url = '" + server.Url + @"/face.png' })");
            UITexture face = GameObject.Find("ui_root").transform.Find("card/face").GetComponent<UITexture>();
            // The fetch finishes outside the frame loop, so frames and 10 ms sleeps alternate for
            // up to 500 rounds until the texture is set.
            for (int i = 0; i < 500 && face.mainTexture == null; i++)
            {
                TestEngine.Frames(1);
                System.Threading.Thread.Sleep(10);
            }
            Assert.Equal(8, face.mainTexture.width);
            Assert.Equal(4, face.mainTexture.height);
        }
    }

    [Fact]
    public void ANoticePanelOpensItsPageAndAnchorsItsBarToTheFrame()
    {
        TestEngine.Start();
        TestEngine.Write("Resources/ui/panels.json", @"{""panelList"":[{""panelID"":""notice"",""panelPrefab"":""ui/notice"",""asyncLoad"":false,
            ""webURL"":""http://127.0.0.1/notice?id={0}"",""webRect"":[0,0,400,300]}]}");
        TestEngine.Write("Resources/ui/notice.prefab", @"frame: UIWidget(width=200; height=80)
            bar: UIWidget, PanelAnchorData(widgetTarget=bar; anchorTargetLeft=frame; anchorTargetRight=frame; anchorTargetTop=frame; anchorTargetBottom=frame)");
        TestEngine.StartApp();
        TestEngine.Lua(@"
            local ps = CS.PanelService.Get()
            ps:ParsePanelConfig('ui/panels', 1)
            ps:CreatePanelInstance('notice', false, 0, nil):SetPanelURL(7)");
        // The common service from the Apollo singleton keeps the last URL it was asked to open.
        Apollo.IApolloCommonService browser = (Apollo.IApolloCommonService)Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.E_Service_Common);
        // SetPanelURL(7) fills the {0} slot of webURL, giving id=7.
        Assert.Equal("http://127.0.0.1/notice?id=7", browser.LastUrl);

        // After two frames bar has taken frame's 200 by 80, and its PanelAnchorData component has
        // been removed.
        TestEngine.Frames(2);
        Transform bar = GameObject.Find("ui_root").transform.Find("notice/bar");
        Assert.Equal(new Vector2(200, 80), new Vector2(bar.GetComponent<UIWidget>().width, bar.GetComponent<UIWidget>().height));
        Assert.Null(bar.GetComponent<PanelAnchorData>());
    }
}
