-- Login: reads the notices published before login, signs in as guest through the platform SDK (the
-- gateway, on this machine, logs the account in and gives its uin) and asks for the device's
-- location. The main script logs get_notice_before_login, get_authorization, login_connect,
-- login_success and location_info.
Demo("login", function()
    local channel = CS.ChannelService.GetApolloService()
    channel:ShowNotice("1")
    local notice = WaitEvent("get_notice_before_login", 1)
    print("demo: " .. notice.noticeCount .. " notices before login, server off " .. tostring(notice.offServer) .. ", first: " .. notice.noticeList[0])
    channel:Login("guest")
    local data = WaitEvent("login_success", 30)
    print("demo: logged in as " .. data.loginType .. ", uin " .. tostring(data.uin) .. ", login type " .. CS.ChannelService.Get():GetLoginType())
    channel:GetLocationInfo()
    local location = WaitEvent("location_info", 1)
    print(string.format("demo: location %.3f, %.3f", location.longitude, location.latitude))
end)
