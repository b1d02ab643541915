-- Server environment and ping: the test environment's network SDK host from
-- game_server_entry_config, resolved on this machine, is pinged; the result comes as ping_info.
Demo("hall", function()
    local env = CS.EnvManager.Get()
    env:SetEnv(CS.EnvManager.EnvType.TEST)
    print("demo: environment " .. tostring(env:GetEnv()) .. ", NSDK host " .. env:GetNSDKHost(false)
        .. ", go host " .. env:GetNSDKIPWithPort(true))
    CS.PingUtils.Get():PingServer()
    print("demo: " .. tostring(WaitEvent("ping_info")))
end)
