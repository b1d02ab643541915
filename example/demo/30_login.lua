-- Login: signs in as guest through the platform SDK; the gateway (on this machine) logs the
-- account in and gives its uin. The main script logs get_authorization, login_connect and
-- login_success.
Demo("login", function()
    CS.ChannelService.GetApolloService():Login("guest")
    local data = WaitEvent("login_success", 30)
    print("demo: logged in as " .. data.loginType .. ", uin " .. tostring(data.uin) .. ", login type " .. CS.ChannelService.Get():GetLoginType())
end)
