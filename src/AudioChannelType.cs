/// <summary>
/// The sound channels; the values index AudioService's channel list.
/// </summary>
public enum AudioChannelType
{
    AUDIO_CHANNEL_EFFECT = 0,
    AUDIO_CHANNEL_MUSIC = 1,
    AUDIO_CHANNEL_SPEECH = 2,
    AUDIO_CHANNEL_UI = 3,
}
