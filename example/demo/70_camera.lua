-- Camera effects: a panel whose prefab carries EffectBlur shows the screen blurred behind it, the
-- model in a clipping panel follows the clip region through its material, and a CameraShake on the
-- scene's UI camera moves the camera's rect while it is enabled.
local function Vec(v) return string.format("(%.3f, %.3f, %.3f, %.3f)", v.x, v.y, v.z, v.w) end
local function Rect(r) return string.format("(x %.4f, y %.4f, width %.2f, height %.2f)", r.x, r.y, r.width, r.height) end

Demo("camera", function()
    local panels = CS.PanelService.Get()
    panels:ParsePanelConfig("config/effect_panel_config", 0)
    local blur = panels:CreatePanelInstance("effect_blur", false, 0, nil)
    local clip = panels:CreatePanelInstance("mesh_clip", false, 0, nil)
    Wait(1)
    local texture = blur:GetPanelChildObject("_blur_texture"):GetComponent(typeof(CS.UITexture)).mainTexture
    print("demo: effect_blur panel shows a blurred " .. texture.width .. "x" .. texture.height .. " " .. texture:GetType().Name .. " behind it")
    local material = clip:GetPanelChildObject("model"):GetComponent(typeof(CS.UnityEngine.Renderer)).material
    print("demo: mesh_clip model _ClipRange0 " .. Vec(material:GetVector("_ClipRange0")) .. " _ClipArgs0 " .. Vec(material:GetVector("_ClipArgs0")))
    panels:DestroyPanelInstance(blur)
    panels:DestroyPanelInstance(clip)

    local camera = CS.UICamera.currentCamera
    local shake = camera.gameObject:AddComponent(typeof(CS.CameraShake))
    print("demo: ui_camera rect " .. Rect(camera.rect) .. " with CameraShake added")
    Wait(40)
    print("demo: ui_camera rect " .. Rect(camera.rect) .. " while shaking")
    shake.enabled = false
    print("demo: ui_camera rect " .. Rect(camera.rect) .. " with CameraShake disabled")
end)
