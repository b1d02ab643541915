-- Panel events: the UI's input (UICamera.Notify, as a touch on the widget would) presses and
-- releases a panel's widgets; the click callbacks registered from Lua get the item index, a second
-- click inside clickInterval is dropped, a toggle reports its state, a button takes its pressed
-- colour, and the close button (closeOnTrigger) closes the panel.
local function Touch(x, y)
    local touch = CS.UnityEngine.Touch()
    touch.position = CS.UnityEngine.Vector2(x, y)
    CS.UnityEngine.Input.SetTouches(touch)
end

local function Click(go)
    Touch(200, 120)
    CS.UICamera.Notify(go, "OnPress", true)
    local button = go:GetComponent(typeof(CS.UIButtonColor))
    print("demo: pressed " .. go.name .. ", button state " .. tostring(button.state))
    Wait(1)
    CS.UICamera.Notify(go, "OnPress", false)
    CS.UnityEngine.Input.SetTouches()
end

Demo("panel events", function()
    local ps = CS.PanelService.Get()
    local closedBefore = PanelsClosed
    ps:ParsePanelConfig("config/panel_shop", 25)
    local shop = ps:CreatePanelInstance("shop", false, 0, nil, "%item", { { price = 100 }, { price = 250 } })
    local bought = 0
    shop:AddEventCallback("buy", function(panel, go, data)
        bought = bought + 1
        print("demo: click callback buy, item " .. data.itemIndex)
    end)
    shop:AddEventCallback("close", function(panel, go, data) print("demo: click callback close") end)
    shop:AddEventCallback("sound", function(panel, go, data)
        print("demo: toggle callback sound, value " .. tostring(CS.UIToggle.current.value))
    end)
    Wait(1)

    local root = shop:GetPanelObject().transform
    local slot = CS.UnityExt.FindChildByName(root, "ui/shop_slot1")
    print("demo: slot " .. slot.name .. " shows '" .. slot:Find("price"):GetComponent(typeof(CS.UILabel)).text .. "'")
    Click(slot:Find("buy").gameObject)
    Click(slot:Find("buy").gameObject)
    print("demo: two clicks inside the click interval gave " .. bought .. " buy callback")

    local sound = CS.UnityExt.FindChildByName(root, "sound")
    CS.UICamera.Notify(sound.gameObject, "OnClick", nil)
    sound:GetComponent(typeof(CS.UIToggle)).value = false

    Click(root:Find("close").gameObject)
    print("demo: shop closed on trigger " .. tostring(PanelsClosed > closedBefore))
    ps:ClearPanelGroup(25)
end)
