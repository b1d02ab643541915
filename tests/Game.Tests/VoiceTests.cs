/*
 * Runs GVoice recording, upload, download and playback from Lua after a guest login, and checks
 * the channel events that reach Lua, the files on disk and the effect of focus changes. Each event
 * is stored in a Lua table keyed by its ID, so a later event with the same ID replaces an earlier
 * one.
 */
using UnityEngine;
using Xunit;

public class VoiceTests
{
    // The app signed in as guest: the gateway login initialises voice (gvoiceEnable 1 in the shipped
    // channel_data) and the next frame's poll brings the message key.
    static GVoiceService LogIn()
    {
        TestEngine.Start();
        TestEngine.Write("Resources/lua/main.txt", "events = {} function OnChannelEvent(d) events[d.eventID] = d end");
        TestEngine.StartApp();
        TestEngine.Lua("CS.ChannelService.GetApolloService():Login('guest')");
        TestEngine.Frames(1);
        return GVoiceService.Get();
    }

    // A field of the last event with this ID that reached Lua, or null.
    static object Event(string id, string field = "eventID")
    {
        // The id and field are pasted into Lua source, so both must be valid Lua identifiers.
        return TestEngine.Lua("local e = events." + id + " return e and e." + field);
    }

    [Fact]
    public void AMessageIsRecordedUploadedDownloadedAndPlayed()
    {
        GVoiceService voice = LogIn();
        TestEngine.Lua("voice = CS.GVoiceService.Get() voice:StartRecord()");
        TestEngine.Frames(15);
        TestEngine.Lua("voice:StopRecord() voice:UploadFile()");
        // Fifteen frames of recording give 0.5 s, so each frame counts as one thirtieth of a
        // second here.
        Assert.Equal(0.5f, voice.GetLocalRecordTime(), 2);
        TestEngine.Frames(1);
        string fileID = (string)Event("gvoice_upload_complete", "shareFileID");
        Assert.NotEmpty(fileID);

        TestEngine.Lua("voice:DownLoadFile('" + fileID + "')");
        // The downloaded file appears only after a frame has passed.
        Assert.False(voice.IsDownloadRecordFileExist(fileID));
        TestEngine.Frames(1);
        Assert.Equal(fileID, Event("gvoice_download_complete", "shareFileID"));
        Assert.True(voice.IsDownloadRecordFileExist(fileID));

        // The download plays for the half second recorded.
        TestEngine.Lua("voice:PlayRecordFile('" + fileID + "')");
        TestEngine.Frames(14);
        Assert.Null(Event("gvoice_play_record_complete"));
        // Completion arrives between the fourteenth and sixteenth frame of playback, matching the
        // 15 frames recorded.
        TestEngine.Frames(2);
        string played = (string)Event("gvoice_play_record_complete", "filePath");
        Assert.Contains("/GvoiceRecord/DownLoad/", played);
        Assert.True(System.IO.File.Exists(played));
    }

    [Fact]
    public void ADownloadOfAnUnknownFileIDReportsNoSuccess()
    {
        GVoiceService voice = LogIn();
        string fileID = "0123456789abcdef0123456789abcdef";
        voice.DownLoadFile(fileID);
        TestEngine.Frames(1);
        Assert.Null(Event("gvoice_download_complete"));
        Assert.False(voice.IsDownloadRecordFileExist(fileID));
        // Playing an ID that was never downloaded returns a non-zero result.
        Assert.NotEqual(0, voice.PlayRecordFile(fileID));
    }

    [Fact]
    public void LosingFocusHoldsPlayingUntilFocusComesBack()
    {
        GVoiceService voice = LogIn();
        voice.StartRecord();
        TestEngine.Frames(15);
        voice.StopRecord();
        Assert.Equal(0, voice.PlayMyLocalRecord());

        EngineHost.SendApplicationMessage("OnApplicationFocus", false);
        Assert.NotNull(Event("gvoice_pause"));
        TestEngine.Frames(30);
        // Thirty frames without focus exceed the 15-frame recording, yet no completion arrives, so
        // playback is held.
        Assert.Null(Event("gvoice_play_record_complete"));

        EngineHost.SendApplicationMessage("OnApplicationFocus", true);
        TestEngine.Frames(16);
        // After focus returns, 16 frames are enough to finish, so the held time does not count
        // toward playback.
        Assert.NotNull(Event("gvoice_play_record_complete"));
    }
}
