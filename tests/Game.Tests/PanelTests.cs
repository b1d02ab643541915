/*
 * Exercises PanelService from Lua against a config of six panels. There is a hud with formatted
 * widgets and a row list, and two pairs of single-instance panels on slots 1 and 2, the second
 * pair queued. There is also a toast that closes itself after 0.2 seconds through a close
 * callback. StartApp writes the config, three prefabs and an OnDestroyPanel that appends each
 * destroyed panel's name to the destroyed global. It then parses the config as group 1 into the
 * global ps. Panel looks up a name or path under ui_root and is also used by LuaTests.
 */
using UnityEngine;
using Xunit;

public class PanelTests
{
    /// <summary>
    /// tip_a and tip_b share singleInstanceID 1 with no queue, while dlg_a and dlg_b share 2 with
    /// singleInstanceQueue set.
    /// </summary>
    const string Config = @"{""panelList"":[
        {""panelID"":""hud"",""panelPrefab"":""ui/hud"",""asyncLoad"":false,
         ""widgetConfig"":[
            {""widgetType"":""label"",""widgetName"":""title"",""valueFormat"":""Score: {0}"",""valueList"":[""score""],""textPivot"":13},
            {""widgetType"":""sprite"",""widgetName"":""icon"",""valueList"":[""icon""]}],
         ""itemConfig"":[{""itemPrefab"":""ui/row"",""itemRoot"":""list"",
            ""itemWidgetList"":[{""widgetType"":""label"",""widgetName"":""text"",""valueList"":[""name""]}]}]},
        {""panelID"":""tip_a"",""panelPrefab"":""ui/tip"",""singleInstance"":true,""singleInstanceID"":1},
        {""panelID"":""tip_b"",""panelPrefab"":""ui/tip"",""singleInstance"":true,""singleInstanceID"":1},
        {""panelID"":""dlg_a"",""panelPrefab"":""ui/tip"",""singleInstance"":true,""singleInstanceID"":2,""singleInstanceQueue"":true},
        {""panelID"":""dlg_b"",""panelPrefab"":""ui/tip"",""singleInstance"":true,""singleInstanceID"":2,""singleInstanceQueue"":true},
        {""panelID"":""toast"",""panelPrefab"":""ui/tip"",""closeTime"":0.2,""closeCallbackID"":""fade""}
    ]}";

    /// <summary>
    /// The config parameter lets a test parse an edited copy of Config.
    /// </summary>
    internal static void StartApp(string config = Config)
    {
        TestEngine.Start();
        TestEngine.Write("Resources/ui/panels.json", config);
        TestEngine.Write("Resources/ui/hud.prefab", "title: UILabel\nicon: UISprite\nlist: UIGrid\n");
        TestEngine.Write("Resources/ui/row.prefab", "text: UILabel\n");
        TestEngine.Write("Resources/ui/tip.prefab", ".: UIPanel\n");
        TestEngine.Write("Resources/lua/main.txt", "function OnDestroyPanel(p) destroyed = (destroyed or '') .. p:GetPanelObject().name .. ';' end");
        TestEngine.StartApp();
        TestEngine.Lua("ps = CS.PanelService.Get() ps:ParsePanelConfig('ui/panels', 1)");
    }

    internal static Transform Panel(string name)
    {
        return GameObject.Find("ui_root").transform.Find(name);
    }

    [Fact]
    public void LuaOpensAPanelAndFillsItsWidgetsAndItems()
    {
        StartApp();
        TestEngine.Lua(@"
            hud = ps:CreatePanelInstance('hud', false, 0, nil, '%widget', { score = 42, icon = 'star' })
            hud:SetPanelItem(0, true, { { name = 'a' }, { name = 'b' } })");
        GameObject hud = Panel("hud").gameObject;
        UILabel title = hud.transform.Find("title").GetComponent<UILabel>();
        Assert.Equal("Score: 42", title.text);
        Assert.Equal(UIWidget.Pivot.BottomLeft, title.pivot);
        Assert.Equal("star", hud.transform.Find("icon").GetComponent<UISprite>().spriteName);
        Transform list = hud.transform.Find("list");
        Assert.Equal(2, list.childCount);
        Assert.Equal("b", list.GetChild(1).Find("text").GetComponent<UILabel>().text);

        TestEngine.Lua("hud:ClearPanelItem(false)");
        // The cleared rows leave list only after a frame has run.
        TestEngine.Frames(1);
        Assert.Equal(0, list.childCount);
    }

    [Fact]
    public void SingleInstancePanelsReplaceOrQueueInTheirSlot()
    {
        StartApp();
        TestEngine.Lua(@"
            ps:CreatePanelInstance('tip_a', false, 0, nil)
            ps:CreatePanelInstance('tip_b', false, 0, nil)
            ps:CreatePanelInstance('dlg_a', false, 0, nil)
            queued = ps:CreatePanelInstance('dlg_b', false, 0, function(p) opened = p:GetPanelObject().name end)");
        // tip_b took slot 1, and tip_a was destroyed at once. dlg_b waits in slot 2's queue, so
        // CreatePanelInstance gave nil and its open callback has not run.
        Assert.Equal("tip_a;", TestEngine.Lua("return destroyed"));
        Assert.Null(TestEngine.Lua("return queued or opened"));

        // The highest slot at or above 2 closes, and its queue opens the next panel.
        Assert.Equal(true, TestEngine.Lua("return ps:PopSingleInstance(2)"));
        Assert.Equal("dlg_b", TestEngine.Lua("return opened"));
        // With dlg_b now in slot 2, the first pop from 0 closes it and the second closes tip_b in
        // slot 1. A third pop finds no slot left and returns false.
        Assert.Equal(true, TestEngine.Lua("return ps:PopSingleInstance(0) and ps:PopSingleInstance(0)"));
        Assert.Equal(false, TestEngine.Lua("return ps:PopSingleInstance(0)"));
        Assert.Equal("tip_a;dlg_a;dlg_b;tip_b;", TestEngine.Lua("return destroyed"));
    }

    [Fact]
    public void AnAutoClosedPanelWhoseCloseCallbackAsksForADelayGoesLater()
    {
        StartApp();
        TestEngine.Lua(@"
            ps:SetCloseCallback('fade', function(p) closing = p:GetPanelObject().name return 0.5 end)
            ps:CreatePanelInstance('toast', false, 0, nil)");
        // closeTime 0.2 is 6 frames at 1/30 second, so the fade callback has run by frame 9. It
        // returns 0.5, which puts the destroy at about 0.7 seconds, or frame 21, inside the next
        // 15 frames.
        TestEngine.Frames(9);
        Assert.Equal("toast", TestEngine.Lua("return closing"));
        Assert.Null(TestEngine.Lua("return destroyed"));
        Assert.NotNull(Panel("toast"));
        TestEngine.Frames(15);
        Assert.Equal("toast;", TestEngine.Lua("return destroyed"));
        // The object leaves ui_root one frame after OnDestroyPanel runs.
        TestEngine.Frames(1);
        Assert.Null(Panel("toast"));

        // Closed by hand before its close time, it also goes after the callback's delay.
        TestEngine.Lua("ps:DestroyPanelInstance(ps:CreatePanelInstance('toast', false, 0, nil))");
        // DestroyPanelInstance also goes through the fade callback, so the panel outlives 3 frames
        // and is destroyed within the 15 frames (0.5 s) that follow.
        TestEngine.Frames(3);
        Assert.NotNull(Panel("toast"));
        TestEngine.Frames(15);
        Assert.Equal("toast;toast;", TestEngine.Lua("return destroyed"));
    }

    [Fact]
    public void ClearingAGroupClosesItsPanelsAndForgetsTheirConfigs()
    {
        StartApp();
        // ClearPanelGroup(1) names the group number that StartApp parsed the config with.
        TestEngine.Lua("ps:CreatePanelInstance('hud', false, 0, nil) ps:ClearPanelGroup(1)");
        TestEngine.Frames(1);
        Assert.Null(Panel("hud"));
        // With its config forgotten, hud cannot be created and nil comes back. Parsing the same
        // file again as group 2 makes it available.
        Assert.Null(TestEngine.Lua("return ps:CreatePanelInstance('hud', false, 0, nil)"));
        Assert.NotNull(TestEngine.Lua("ps:ParsePanelConfig('ui/panels', 2) return ps:CreatePanelInstance('hud', false, 0, nil)"));
    }

    [Fact]
    public void UnknownWidgetTypeNamesAreRefused()
    {
        // Only the icon widget's type is changed, to a name the panel code does not know.
        StartApp(Config.Replace("\"widgetType\":\"sprite\"", "\"widgetType\":\"blink\""));
        TestEngine.Write("Resources/ui/atlas.prefab", ".: UIAtlas\n");
        TestEngine.Lua(@"
            ps:CreatePanelInstance('hud', false, 0, nil, '%widget', { score = 1, icon = 'star' })
            ps:LoadPanelExtraAsset(1, 'blink', 'ui/atlas')");
        Assert.Equal("Score: 1", Panel("hud/title").GetComponent<UILabel>().text);
        // The label still fills, while the widget with the unknown type leaves its sprite name
        // unset.
        Assert.Null(Panel("hud/icon").GetComponent<UISprite>().spriteName);
        // LoadPanelExtraAsset with the type name blink loads nothing, whereas the name atlas loads
        // ui/atlas as a panel atlas.
        Assert.Null(PanelService.Get().GetPanelAtlas("ui/atlas"));
        PanelService.Get().LoadPanelExtraAsset(1, "atlas", "ui/atlas");
        Assert.NotNull(PanelService.Get().GetPanelAtlas("ui/atlas"));
    }
}
