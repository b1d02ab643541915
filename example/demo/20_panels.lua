-- Panels: a panel config parsed from Resources, a panel opened and filled (widgets by type and an
-- item list), then closed through its close callback, which keeps it half a second more.
Demo("panels", function()
    local ps = CS.PanelService.Get()
    local closedBefore = PanelsClosed
    print("demo: panel config parsed " .. tostring(ps:ParsePanelConfig("config/panel_hud", 20)))
    ps:SetOpenCallback("hud_open", function(panel) print("demo: panel " .. panel:GetPanelObject().name .. " opened") end)
    ps:SetCloseCallback("hud_close", function(panel)
        print("demo: panel " .. panel:GetPanelObject().name .. " closing in 0.5 s")
        return 0.5
    end)

    local hud = ps:CreatePanelInstance("hud", false, 0, nil, "%widget", { score = 1200, rank = 1, icon = "coin", level = 0.75 })
    hud:SetPanelItem(0, true, { { name = "sword", count = 1 }, { name = "arrow", count = 30 } })
    local root = hud:GetPanelObject().transform
    local title = root:Find("title"):GetComponent(typeof(CS.UILabel))
    print("demo: title '" .. title.text .. "' colour " .. tostring(title.color))
    print("demo: icon " .. root:Find("icon"):GetComponent(typeof(CS.UISprite)).spriteName
        .. ", level " .. root:Find("level"):GetComponent(typeof(CS.UIProgressBar)).value)
    local list = root:Find("list")
    for i = 0, list.childCount - 1 do
        local row = list:GetChild(i)
        print("demo: row " .. row.name .. " '" .. row:Find("name"):GetComponent(typeof(CS.UILabel)).text
            .. "' at y " .. row.localPosition.y)
    end

    ps:DestroyPanelInstance(hud)
    local frames = 0
    while PanelsClosed == closedBefore do
        Wait(1)
        frames = frames + 1
    end
    print("demo: panel hud closed after " .. frames .. " frames")
    ps:ClearPanelGroup(20)
end)
