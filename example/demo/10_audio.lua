-- Audio: a clip loaded from the common bundle plays once on a channel and is released.
Demo("audio", function()
    local clip = CS.AssetService.Get():LoadAsset("audio/click", 0, false)
    local click = CS.AudioService.Get():CreateAudioInstance(clip, CS.AudioChannelType.AUDIO_CHANNEL_UI)
    click:Play(false, true)
    print("demo: playing " .. clip.assetName .. " on the ui channel, length " .. click:GetLength())
    while click:IsValid(nil) do Wait(1) end
    print("demo: click finished and was released to its pool")
end)
