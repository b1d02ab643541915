-- Voice messages: the gateway login (the login demo's, or a guest login here) initialises voice; a
-- message is recorded, uploaded, downloaded by its file ID and played; each completion comes back
-- as a gvoice_* event.
Demo("voice", function()
    if Events["login_success"] == nil then
        CS.ChannelService.GetApolloService():Login("guest")
        WaitEvent("login_success")
    end
    Wait(1)
    local voice = CS.GVoiceService.Get()
    voice:StartRecord()
    Wait(15)
    voice:StopRecord()
    print("demo: recorded " .. voice:GetLocalRecordTime() .. " s")
    voice:UploadFile()
    local fileID = WaitEvent("gvoice_upload_complete").shareFileID
    print("demo: uploaded as " .. fileID)
    voice:DownLoadFile(fileID)
    WaitEvent("gvoice_download_complete")
    print("demo: downloaded " .. fileID .. ", file there: " .. tostring(voice:IsDownloadRecordFileExist(fileID)))
    voice:PlayRecordFile(fileID)
    print("demo: message played from " .. WaitEvent("gvoice_play_record_complete").filePath)
end)
