-- App update: the update server's answer (Assets/StreamingAssets/update/app_update.json) offers an
-- optional new version; once the user accepts, it is downloaded and the install notice comes.
Demo("update", function()
    local apollo = CS.ChannelService.GetApolloService()
    apollo:UpdateApp()
    local offer = WaitEvent("update_app_optional")
    print("demo: update offered, " .. tostring(offer.size) .. " MiB: " .. offer.msg)
    apollo:SetUserUpdate(true)
    WaitEvent("app_install")
    local progress = Events["app_update_progress"]
    print(string.format("demo: downloaded %d of %d bytes, install notice received", progress.updatedSize, progress.totalSize))
end)
