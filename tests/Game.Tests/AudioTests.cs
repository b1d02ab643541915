/*
 * Checks playback through AudioService and AudioInstance: channel volume scaling, release of a
 * one-shot after its length, pausing and resuming on SetEnable, and playback driven from Lua.
 * LoadClip resets and starts the app, then loads audio/click in group 0 for each test.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
    static AssetData LoadClip()
    {
        TestEngine.Start();
        TestEngine.StartApp();
        return AssetService.Get().LoadAsset("audio/click", 0, false);
    }

    [Fact]
    public void OneShotPlaysAtTheChannelVolumeAndIsReleasedAfterItsLength()
    {
        AssetData clip = LoadClip();
        // Created with no channel given; the volume check below shows it plays on the music
        // channel.
        AudioInstance music = AssetService.Get().CreateAudioInstance(clip);
        AudioService.Get().SetChannelVolume((int)AudioChannelType.AUDIO_CHANNEL_MUSIC, 0.5f);
        music.Play(false, true);

        Assert.True(music.IsPlaying());
        AudioSource source = GameObject.Find("audio_root").GetComponentInChildren<AudioSource>();
        // channel volume 0.5 times the music channel's factor 0.8 from the shipped config
        Assert.Equal(0.4f, source.volume, 3);

        TestEngine.Frames(10);
        Assert.True(music.IsValid(null));
        // Valid after ten frames and gone after twenty, so the clip's length falls between the two
        // frame counts.
        TestEngine.Frames(10);
        Assert.False(music.IsValid(null));
    }

    [Fact]
    public void DisablingAudioPausesWhatPlaysAndEnablingResumesIt()
    {
        AssetData clip = LoadClip();
        AudioInstance effect = AudioService.Get().CreateAudioInstance(clip);
        effect.Play(true, false);
        // One not played yet stays silent.
        AudioInstance idle = AudioService.Get().CreateAudioInstance(clip);

        AudioService.Get().SetEnable(false);
        Assert.False(effect.IsPlaying());
        AudioService.Get().SetEnable(true);
        Assert.True(effect.IsPlaying());
        // Enabling resumes only what disabling paused.
        Assert.False(idle.IsPlaying());
    }

    [Fact]
    public void LuaPlaysAClipOnAChannel()
    {
        LoadClip();
        object playing = TestEngine.Lua(@"
            local clip = CS.AssetService.Get():LoadAsset('audio/click', 0, false)
            local inst = CS.AudioService.Get():CreateAudioInstance(clip, CS.AudioChannelType.AUDIO_CHANNEL_UI)
            inst:Play(false, true)
            return inst:IsPlaying()");
        // Lua's boolean comes back boxed as a C# bool.
        Assert.Equal(true, playing);
    }
}
