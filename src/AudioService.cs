/*
 * Plays audio clips loaded through AssetService on pooled AudioSource objects, grouped into
 * channels read from a JSON config. AudioService.Initialize builds a channel for each valid config
 * entry, with a prefab, a volume factor and an ObjectPool of AudioInstance, and registers an
 * AssetAudioFactory for the AudioInstance type. CreateAudioInstance takes an instance from the
 * channel's pool and records it both in the channel and in a per-asset AudioAssetData: volume
 * changes walk channels, while enable, asset removal and teardown walk assets. A one-shot Play
 * adds the instance to a list that Update checks each call, and finished instances go back to
 * their pool. The AudioSource is created on first play and kept across pool reuse until the pool
 * destroys the instance.
 */
using System;
using System.Collections.Generic;
using XLua;

/// <summary>
/// An instance's output volume is channelVolume times its fade factor, which starts at
/// channelVolumeFactor. With a factor of 0.5 and a channel volume of 0.8, the source plays at 0.4.
/// </summary>
public class AudioChannelData
{
    public UnityEngine.AudioSource          audioSourcePrefab;
    public ObjectPool<AudioInstance>        audioInstancePool;
    public float                            channelVolumeFactor;
    public float                            channelVolume;
    /// <summary>
    /// Instances currently taken from this channel's pool and not yet returned.
    /// </summary>
    public List<AudioInstance>              channelAudioList = new List<AudioInstance>();
}

[LuaCallCSharp(GenFlag.No)]
public class AudioInstance
{
    public AudioChannelData m_AudioChannelData { get; private set; }
    public AudioAssetData m_AudioAssetData   { get; private set; }

    private AudioService m_AudioOwner = null;          //audio服务
    /// <summary>
    /// An opaque owner token, compared by reference in IsValid.
    /// </summary>
    private System.Object m_AudioUser = null;

    private UnityEngine.AudioSource  m_AudioSource = null;       //创建的引用
    /// <summary>
    /// Starts at the channel factor on each PoolGet. SetVolumeFactor scales it relative to that
    /// factor.
    /// </summary>
    private float m_AudioFadeFactor;            //淡入淡出因子
    private bool m_Pause;
  
    /// <summary>
    /// Set when Play registers the instance for auto-release. While set, further Play calls return
    /// at once.
    /// </summary>
    private bool m_AutoRelease = false;         //播放完释放
    public AudioInstance() { }
    /// <summary>
    /// Called by the pool when it creates an instance. Only the owner is stored, and the
    /// AudioSource comes later.
    /// </summary>
    public void PoolCreate(AudioService audioOwner)
    {
        m_AudioOwner = audioOwner;
    }

    public void PoolDestroy()
    {
        if (m_AudioSource != null)
        {
            UnityEngine.Object.Destroy(m_AudioSource.gameObject);
            m_AudioSource = null;
        }
    }
    /// <summary>
    /// Deactivates the source and drops its clip but keeps the GameObject for the next user. The
    /// fade factor is not reset here because PoolGet sets it again.
    /// </summary>
    public void PoolFree()
    {
        m_AudioChannelData = null;
        m_AudioAssetData = null;
        m_AudioUser = null;
        if( m_AudioSource != null )
        {
            m_AudioSource.gameObject.SetActive(false);
            m_AudioSource.clip = null;
        }
        m_Pause = false;
        m_AutoRelease = false;

    }

    /// <summary>
    /// A new instance has no source yet, so its setup waits for Play. A reused one is bound to the
    /// new clip immediately, and the result is false if the asset object is not an AudioClip.
    /// </summary>
    public bool PoolGet(AudioChannelData channelData, AudioAssetData audioAssetData)
    {
        m_AudioChannelData = channelData;
        m_AudioAssetData = audioAssetData;

        m_AudioFadeFactor = m_AudioChannelData.channelVolumeFactor;
        if( m_AudioSource != null && !InitAudioSource()) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The clip comes from the AssetData's loaded object. A first source is cloned from the channel
    /// prefab and parented under the service's audio root, which survives scene loads.
    /// </summary>
    private bool InitAudioSource()
    {
        UnityEngine.AudioClip audioClip = m_AudioAssetData.audioAssetSource.assetObject as UnityEngine.AudioClip;
        if (audioClip == null) {
            return false;
        }
        if (m_AudioSource == null) {
            m_AudioSource = UnityEngine.Object.Instantiate(m_AudioChannelData.audioSourcePrefab);
            m_AudioSource.transform.parent = m_AudioOwner.m_AudioRoot.transform;
        }
        m_AudioSource.clip = audioClip;
        m_AudioSource.name = audioClip.name;
        SetVolume(m_AudioChannelData.channelVolume);

        return true;
    }
    /// <summary>
    /// Registration for auto-release happens before the source is set up. If setup fails, the
    /// source is still null, so the next Update releases the instance.
    /// </summary>
    public void Play(bool loop = false, bool autoRelease = true)
    {
        if( m_AutoRelease ) {
            return;
        }
        if (autoRelease && !loop) {
            m_AutoRelease = true;
            m_AudioOwner.AddAutoRelease(this);
        }
        
        if (m_AudioSource == null && !InitAudioSource())
        {
            return;  
        }

        m_AudioSource.gameObject.SetActive(true);
        m_AudioSource.loop = loop;
        // When the service is disabled, a looping or kept instance is paused. A one-shot is left
        // active but not playing, so Update releases it without it being heard.
        if ( m_AudioOwner.m_AudioEnable) {
            // A paused instance resumes where it stopped instead of restarting.
            if( m_Pause) {
                m_AudioSource.UnPause();
                m_Pause = false;
            }
            else {
                m_AudioSource.Play();
            }
           
        }
        else {
            //播放完再暂停
            if (!m_AutoRelease) {
                Pause();
            }
        }
    }
    public void Stop()
    {
        if (m_AudioSource == null) {
            return;
        }

        m_AudioSource.Stop();
        // Clearing the pause flag makes the next Play start over instead of resuming.
        m_Pause = false;
    }
    public void Pause()
    {
        if (m_AudioSource == null) {
            return;
        }
        if (m_Pause) {
            return;
        }
        m_Pause = true;
        m_AudioSource.Pause();
    }
    public void SetVolume(float volumeValue)
    {
        if (m_AudioSource == null) {
            return;
        }
        m_AudioSource.volume = volumeValue * m_AudioFadeFactor;
    }
    public void SetVolumeFactor(float volumeFactor)
    {
        // Example: with a channel factor of 0.5, SetVolumeFactor(0.5) gives a fade factor of 0.25.
        // The volume is then reapplied from the channel's current level.
        m_AudioFadeFactor = volumeFactor * m_AudioChannelData.channelVolumeFactor;
        SetVolume(m_AudioChannelData.channelVolume);
    }
    public void SetCursorTime(float time)
    {
        if (m_AudioSource == null) {
            return;
        }
        m_AudioSource.time = time;
    }
    /// <summary>
    /// On disable, one-shots are stopped so Update releases them, while other instances are paused
    /// to resume later. On enable, a one-shot's Play returns at once because m_AutoRelease is still
    /// set.
    /// </summary>
    public void SetEnable(bool enable)
    {
        if( enable) {
            // An instance that has not played yet has no AudioSource and nothing to resume.
            if (m_AudioSource == null) {
                return;
            }
            Play(m_AudioSource.loop, m_AutoRelease);
        }
        else {
            if( m_AutoRelease ) {
                Stop();
            }
            else {
                Pause();
            }
        }
    }
    public void SetUser(System.Object userObject)
    {
        m_AudioUser = userObject;
    }
    /// <summary>
    /// Becomes false once the instance goes back to the pool, since PoolFree clears the asset data.
    /// A holder can use this to detect that its instance was reused.
    /// </summary>
    public bool IsValid(System.Object userObject)
    {
        return m_AudioUser == userObject && m_AudioAssetData != null;
    }
    public bool IsPlaying()
    {
        return m_AudioSource != null ? m_AudioSource.isPlaying : false;
    }
    public bool IsAutoRelease()
    {
        return m_AutoRelease;
    }
    public float GetLength()
    {
        if (m_AudioSource == null || m_AudioSource.clip == null) {
            return 0.0f;
        }

        return m_AudioSource.clip.length;
    }
    /// <summary>
    /// Going through the owner removes the instance from the asset, channel and auto-release lists
    /// before it returns to the pool.
    /// </summary>
    public void Release()
    {
        m_AudioOwner.DestroyAudioInstance(this);
    }
    /// <summary>
    /// Returns true when the instance has been released, so Update drops it from its list; paused
    /// or playing instances stay. m_AutoRelease is cleared first so removal skips
    /// RemoveAutoRelease, which would otherwise edit the list Update's RemoveAll is walking.
    /// </summary>
    public bool AutoRelease()
    {
        if (m_AudioSource != null) {
            if( m_Pause) {
                return false;
            }
            if (m_AudioSource.isPlaying) {
                return false;
            }
        }
        m_AutoRelease = false;
        Release();
        return true;
    }
}

/// <summary>
/// All live instances created from one AssetData, so they can be stopped together.
/// </summary>
public class AudioAssetData
{
    public AssetData audioAssetSource;
    public List<AudioInstance> audioInstanceList = new List<AudioInstance>();
}

[LuaCallCSharp(GenFlag.No)]
public class AudioService {
    private static object s_SingletonLock = new object();
    private static AudioService s_Singleton = null;
    private AudioService()
    {
        // Maps config channel names to enum values. The channel array is indexed by the enum's
        // integer value.
        Dictionary<string, AudioChannelType> tempDictionary = new Dictionary<string, AudioChannelType>();
        tempDictionary.Add("effect", AudioChannelType.AUDIO_CHANNEL_EFFECT);
        tempDictionary.Add("music", AudioChannelType.AUDIO_CHANNEL_MUSIC);
        tempDictionary.Add("speech", AudioChannelType.AUDIO_CHANNEL_SPEECH);
        tempDictionary.Add("ui", AudioChannelType.AUDIO_CHANNEL_UI);
        m_AudioChannelNameTranslator = tempDictionary;

        m_AudioChannelList = new AudioChannelData[5];
        m_AudioAssetList = new Dictionary<AssetData, AudioAssetData>();
        m_AudioAutoReleaseList = new List<AudioInstance>();
        m_AudioEnable = false;
    }
    public static AudioService Get()
    {
        if (s_Singleton == null)
        {
            lock (s_SingletonLock)
            {
                if (s_Singleton == null)
                {
                    s_Singleton = new AudioService();
                }
            }
        }
        return s_Singleton;
    }

    public UnityEngine.GameObject m_AudioRoot { get; private set; }
    public bool m_AudioEnable { get; private set; }

    [Serializable]
    private class AudioChannelConfig
    {
        public string channelName;
        public string prefabName;
        public float volumeFactor;
    }
    [Serializable]
    private class AudioConfigData
    {
        public List<AudioChannelConfig> audioChannelList;
    }

    /// <summary>
    /// Reads the config through Resources, then parses JSON of the form
    /// {"audioChannelList":[{"channelName","prefabName","volumeFactor"}]}. Entries with an unknown
    /// name, a duplicate channel or a missing prefab are logged and skipped. Setup still completes
    /// and returns true even if every entry fails.
    /// </summary>
    public bool Initialize(string configFile, AssetService assetService)
    {
        UnityEngine.TextAsset theText = AssetService.LoadUnmanagedAsset<UnityEngine.TextAsset>(configFile);
        if (theText == null)
        {
            UnityEngine.Debug.LogErrorFormat("fail to read config, file:{0}", configFile);
            return false;
        }

        AudioConfigData configData = UnityEngine.JsonUtility.FromJson<AudioConfigData>(theText.text);

        AssetService.UnloadUnmanagedAsset(theText);

        for (int cfgIndex = 0; cfgIndex < configData.audioChannelList.Count; cfgIndex++)
        {
            AudioChannelConfig channelCfg = configData.audioChannelList[cfgIndex];
            AudioChannelType channelType = AudioChannelType.AUDIO_CHANNEL_EFFECT;
            if (!m_AudioChannelNameTranslator.TryGetValue(channelCfg.channelName, out channelType))
            {
                UnityEngine.Debug.LogErrorFormat("invalid audio channel type, name:{0}", channelCfg.channelName);
                continue;
            }
            if (m_AudioChannelList[(int)channelType] != null)
            {
                UnityEngine.Debug.LogErrorFormat("audio channel duplicated, name:{0}", channelCfg.channelName);
                continue;
            }
            // The prefab is loaded as its AudioSource component, and each instance's source is
            // cloned from it.
            UnityEngine.AudioSource audioPrefabSource = AssetService.LoadUnmanagedAsset<UnityEngine.AudioSource>(channelCfg.prefabName);
            if (audioPrefabSource == null)
            {
                UnityEngine.Debug.LogErrorFormat("audio source prefab load failure, name:{0}", channelCfg.prefabName);
                continue;
            }

            AudioChannelData channelData = new AudioChannelData();
            channelData.audioSourcePrefab = audioPrefabSource;
            channelData.audioInstancePool = new ObjectPool<AudioInstance>(PoolFreeHandler, PoolCreateHandler, PoolDestroyHandler);
            channelData.channelVolumeFactor = channelCfg.volumeFactor;
            channelData.channelVolume = 1.0f;
            channelData.audioInstancePool.Initialize(5, 10, 5);
            m_AudioChannelList[(int)channelType] = channelData;
        }
        m_AudioRoot = new UnityEngine.GameObject("audio_root");
        // Kept across scene loads so pooled sources parented under it persist.
        UnityEngine.Object.DontDestroyOnLoad(m_AudioRoot);
        m_AudioEnable = true;
        m_AssetService = assetService;
        // After this, AssetService can create AudioInstance objects through the registered
        // factory.
        m_AssetService.RegisterAssetFactory(typeof(AudioInstance), new AssetAudioFactory(this));

        return true;
    }
    /// <summary>
    /// Unregisters the factory first so AssetService stops creating instances. Every outstanding
    /// instance is then stopped and returned to its pool before the pools are destroyed.
    /// </summary>
    public void Destroy()
    {
        if (m_AssetService != null) {
            m_AssetService.UnregisterAssetFactory(typeof(AudioInstance));
            m_AssetService = null;
        }

        // Cleared first so the RemoveAutoRelease calls during teardown have nothing to search.
        m_AudioAutoReleaseList.Clear();

        if (m_AudioAssetList.Count != 0) {
            var enumerator = m_AudioAssetList.Values.GetEnumerator();
            while (enumerator.MoveNext()) {
                var audioAssetData = enumerator.Current;
                var audioList = audioAssetData.audioInstanceList;
                for (int audioIndex = 0; audioIndex < audioList.Count; audioIndex++) {
                    RemoveAudioInstanceFromChannel(audioList[audioIndex]);
                }
            }
            m_AudioAssetList.Clear();
        }
        
        for (int channelIndex = 0; channelIndex < m_AudioChannelList.Length; channelIndex++) {
            AudioChannelData channelData = m_AudioChannelList[channelIndex];
            if( channelData == null ) {
                continue;
            }
            if( channelData.channelAudioList.Count != 0 ) {
                UnityEngine.Debug.LogErrorFormat("channel SHOULD NOT has audio, channel:{0}", channelIndex);
            }
            channelData.audioInstancePool.Destroy();
            channelData.audioSourcePrefab = null;
            m_AudioChannelList[channelIndex] = null;
        }
        if (m_AudioRoot != null) {
            UnityEngine.Object.Destroy(m_AudioRoot);
            m_AudioRoot = null;
        }
    }
    public void AddAutoRelease(AudioInstance audioInstance)
    {
        m_AudioAutoReleaseList.Add(audioInstance);
    }

    public void RemoveAutoRelease(AudioInstance audioInstance)
    {
        m_AudioAutoReleaseList.Remove(audioInstance);
    }
    public void Update()
    {
        //统一自动释放
        if ( m_AudioAutoReleaseList.Count != 0) {
            // AutoRelease runs for each entry, and RemoveAll drops those it released.
            m_AudioAutoReleaseList.RemoveAll((instance) =>
            {
                return instance.AutoRelease();
            });
        }
    }

    private bool PoolCreateHandler(AudioInstance audioInstance)
    {
        audioInstance.PoolCreate(this);
        return true;
    }
    private void PoolDestroyHandler(AudioInstance audioInstance)
    {
        audioInstance.PoolDestroy();
    }
    private void PoolFreeHandler( AudioInstance audioInstance )
    {
        audioInstance.PoolFree();
    }

    /// <summary>
    /// The asset must already be loaded; an AssetData still waiting on an async load is rejected.
    /// Its AudioAssetData is created on first use, and the PoolGet result is not checked.
    /// </summary>
    public AudioInstance CreateAudioInstance(AssetData assetData, AudioChannelType channelType = AudioChannelType.AUDIO_CHANNEL_EFFECT)
    {
        if (assetData.assetObject == null) {
            UnityEngine.Debug.LogErrorFormat("asset not load, {0}", assetData.assetName);
            return null;
        }

        AudioChannelData channelData = m_AudioChannelList[(int)channelType];
        if (channelData == null) {
            UnityEngine.Debug.LogErrorFormat("audio channel data empty, asset:{0} channel{1}", assetData.assetName, channelType);
            return null;
        }
        AudioAssetData audioAssetData;
        if (!m_AudioAssetList.TryGetValue(assetData, out audioAssetData)) {
            audioAssetData = new AudioAssetData();
            audioAssetData.audioAssetSource = assetData;
            m_AudioAssetList.Add(assetData, audioAssetData);
        }

        AudioInstance audioInstance = channelData.audioInstancePool.GetObject();
        audioInstance.PoolGet(channelData, audioAssetData);
        channelData.channelAudioList.Add(audioInstance);
        audioAssetData.audioInstanceList.Add(audioInstance);

        return audioInstance;
    }

    public void DestroyAudioInstance(AudioInstance audioInstance)
    {
        // After an instance returns to the pool its asset data is null, so a second release of the
        // same instance does nothing.
        if (audioInstance == null || audioInstance.m_AudioAssetData == null || audioInstance.m_AudioAssetData.audioInstanceList == null) {
            return;
        }
        audioInstance.m_AudioAssetData.audioInstanceList.Remove(audioInstance);

        RemoveAudioInstanceFromChannel(audioInstance);
    }

    /// <summary>
    /// Removes the asset's entry and returns every instance made from it to its channel pool.
    /// </summary>
    public void DestroyAudioAsset(AssetData assetData)
    {
        AudioAssetData audioAssetData;
        if (!m_AudioAssetList.TryGetValue(assetData, out audioAssetData)) {
            return;
        }
        m_AudioAssetList.Remove(assetData);
        for (int audioIndex = 0; audioIndex < audioAssetData.audioInstanceList.Count; audioIndex++) {
            RemoveAudioInstanceFromChannel(audioAssetData.audioInstanceList[audioIndex]);
        }
        audioAssetData.audioInstanceList.Clear();
        audioAssetData.audioAssetSource = null;
        audioAssetData = null;
    }

    /// <summary>
    /// Stops playback and removes any pending auto-release before the pool takes the instance back.
    /// It does not remove the instance from its AudioAssetData list, which callers handle.
    /// </summary>
    private void RemoveAudioInstanceFromChannel(AudioInstance audioInstance)
    {
        AudioChannelData channelData = audioInstance.m_AudioChannelData;
        channelData.channelAudioList.Remove(audioInstance);
        if (audioInstance.IsAutoRelease()) {
            RemoveAutoRelease(audioInstance);
        }
        audioInstance.Stop();

        channelData.audioInstancePool.FreeObject(audioInstance);
    }
    /// <summary>
    /// channelType indexes the channel array directly. Instances are walked only when the value
    /// actually changes.
    /// </summary>
    public void SetChannelVolume(int channelType, float volume)
    {
        AudioChannelData channelData = m_AudioChannelList[channelType];
        if (channelData == null) {
            UnityEngine.Debug.LogErrorFormat("audio channel data empty, channel:{0}", channelType);
            return;
        }
        if (channelData.channelVolume != volume) {
            channelData.channelVolume = volume;
            for (int audioIndex = 0; audioIndex < channelData.channelAudioList.Count; audioIndex++) {
                channelData.channelAudioList[audioIndex].SetVolume(volume);
            }
        }
    }
    /// <summary>
    /// Stores the flag that Play reads, then applies it to every live instance by walking assets.
    /// </summary>
    public void SetEnable(bool enable)
    {
        if (m_AudioEnable == enable) {
            return;
        }
        m_AudioEnable = enable;
        
        var enumerator = m_AudioAssetList.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            var audioAssetData = enumerator.Current;
            var audioList = audioAssetData.audioInstanceList;
            for (int audioIndex = 0; audioIndex < audioList.Count; audioIndex++) {
                audioList[audioIndex].SetEnable(enable);
            }
        }
    }
    /// <summary>
    /// Sets the listener volume for all audio, independent of channel volumes.
    /// </summary>
    public static void SetGlobalVolume( float volume )
    {
        UnityEngine.AudioListener.volume = volume;
    }

    //个人维护的频道队列
    private AudioChannelData[]  m_AudioChannelList;

    //管理的音频在动态晶元加载后生成的实体映射的数据队列
    private Dictionary<AssetData, AudioAssetData>   m_AudioAssetList;
    

    //自动释放的发音实体
    private List<AudioInstance> m_AudioAutoReleaseList;

    //对应外部的频道类型
    private Dictionary<string, AudioChannelType>    m_AudioChannelNameTranslator;

    /// <summary>
    /// Set by Initialize and used by Destroy to unregister the factory.
    /// </summary>
    private AssetService m_AssetService = null;
}
