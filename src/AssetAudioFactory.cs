/// <summary>
/// Makes AudioInstance players of audio clip assets through the AudioService; the create parameter is
/// the channel (AudioChannelType), the effect channel when none is given.
/// </summary>
public class AssetAudioFactory : AssetFactoryInterface
{
    private AudioService m_AudioService;

    public AssetAudioFactory(AudioService audioService)
    {
        m_AudioService = audioService;
    }

    public object CreateAssetInstance(AssetData assetData, object createParam)
    {
        AudioChannelType channelType = createParam is AudioChannelType ? (AudioChannelType)createParam : AudioChannelType.AUDIO_CHANNEL_EFFECT;
        return m_AudioService.CreateAudioInstance(assetData, channelType);
    }

    public void DestroyAssetInstance(object assetInstance)
    {
        m_AudioService.DestroyAudioInstance(assetInstance as AudioInstance);
    }

    public void DestroyAssetSource(AssetData assetData)
    {
        m_AudioService.DestroyAudioAsset(assetData);
    }
}
