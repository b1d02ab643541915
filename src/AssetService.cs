/*
 * Keeps one cache of loaded assets keyed by path, with each entry also listed in one or more
 * numbered groups, and turns cached assets into instances through one factory registered per
 * instance type. LoadAsset either loads at once through LoadResource, which tries the bundle
 * service first and Resources second, or queues an async request. AsyncLoadAsset works through
 * that queue in time-limited slices and moves requests that have callbacks to a completion list,
 * and UpdateAsyncLoad then fires those callbacks. Each asset's groupCount counts the groups
 * holding it, so removal unloads it only when its last group lets go. Initialize must run before
 * loading or removing groups, since it supplies the BundleService those paths call.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class AssetService
{
    /// <summary>
    /// Lock used only by Get, so that racing first calls create a single instance.
    /// </summary>
    private static object s_SingletonLock = new object();
    private static AssetService s_Singleton = null;
    private AssetService()
    {

    }
    public static AssetService Get()
    {
        // Checked outside the lock so calls after creation never lock, and checked again inside so
        // a thread that waited on the lock does not build a second instance.
        if (s_Singleton == null) {
            lock(s_SingletonLock) {
                if (s_Singleton == null) {
                    s_Singleton = new AssetService();
                }
            }
        }
        return s_Singleton;
    }

    /// <summary>
    /// Always returns true. The bundle service stored here is used by LoadResource, the scene and
    /// script loaders, and group removal.
    /// </summary>
    public bool Initialize(BundleService bundleService)
    {
        m_AssetGameObjectFactory = new AssetGameObjectFactory();

        RegisterAssetFactory(typeof(GameObject), m_AssetGameObjectFactory);

        m_BundleService = bundleService;


        return true;
    }

    /// <summary>
    /// The factory is unregistered first, and that nulls factoryOwner on the AssetFactoryData that
    /// cached assets share, so the group pass below does not call DestroyAssetSource for assets
    /// made by the GameObject factory.
    /// </summary>
    public void Destroy()
    {
        if (m_AssetGameObjectFactory != null) {
            UnregisterAssetFactory(typeof(GameObject));
            m_AssetGameObjectFactory.Destroy();
            m_AssetGameObjectFactory = null;
        }
        // Pending and completed async requests are dropped without firing their callbacks.
        if ( m_AssetList.Count != 0 ) {
            var enumer = m_AssetList.Values.GetEnumerator();
            while(enumer.MoveNext()) {
                enumer.Current.asyncLoadData = null;
            }
            m_AssetAsyncLoadList.Clear();
            m_AssetAsyncCompleteList.Clear();
        }
        if (m_AssetGroupList.Count > 0) {
            var enumer = m_AssetGroupList.Values.GetEnumerator();
            while (enumer.MoveNext()) {
                var assetGroup = enumer.Current;
                // An asset held by several groups is visited once per group, and each visit lowers
                // groupCount by one, so it is released on its last group.
                foreach (var asset in assetGroup.assetList.Values) {
                    RemoveAssetInternal(asset);
                }
                m_BundleService.UnloadAssetGroup(assetGroup.assetGroupIndex);
            }
            m_AssetGroupList.Clear();
        }
        if (m_AssetList.Count != 0) {
            m_AssetList.Clear();
        }
        if (m_BundleService != null) {
            m_BundleService.Destroy();
        }
        // Runs after the cache and bundles are released, so Unity can free whatever is now
        // unreferenced.
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Disabling drops queued work without callbacks, and LoadAsset and CreateAssetInstance return
    /// null or default until re-enabled. An asset dropped this way is left with no object and no
    /// async data, so the next async LoadAsset for it queues it again.
    /// </summary>
    public void SetDisableLoad(bool disable)
    {
        m_DisableLoad = disable;
        if (m_DisableLoad && m_AssetList.Count != 0) {
            var enumer = m_AssetList.Values.GetEnumerator();
            while (enumer.MoveNext()) {
                enumer.Current.asyncLoadData = null;
            }
            m_AssetAsyncLoadList.Clear();
            m_AssetAsyncCompleteList.Clear();
        }
    }

    /// <summary>
    /// Each type takes one factory. A second registration for the same type returns false and keeps
    /// the first.
    /// </summary>
    public bool RegisterAssetFactory(Type instanceType, AssetFactoryInterface assetFactory)
    {
        AssetFactoryData assetFactoryData = null;
        if (m_AssetFactoryList.TryGetValue(instanceType, out assetFactoryData)) {
            return false;
        }
        assetFactoryData = new AssetFactoryData();
        assetFactoryData.factoryOwner = assetFactory;
        m_AssetFactoryList.Add(instanceType, assetFactoryData);
        return true;
    }

    public bool UnregisterAssetFactory(Type instanceType)
    {
        AssetFactoryData assetFactoryData = null;
        if (!m_AssetFactoryList.TryGetValue(instanceType, out assetFactoryData)) {
            return false;
        }
        // Cleared before removal because AssetData entries that cached this AssetFactoryData keep
        // pointing at it. With a null owner, CreateAssetInstance returns default for them and
        // RemoveAssetInternal skips DestroyAssetSource.
        assetFactoryData.factoryOwner = null;
        return m_AssetFactoryList.Remove(instanceType);
    }

    /// <summary>
    /// Loads synchronously into the given group. It returns default when loading is disabled, when
    /// the asset still has an async load pending, or when the load fails.
    /// </summary>
    public InstanceType CreateAssetInstanceByPath<InstanceType>( 
        string path,
        object createParam, 
        int groupIndex = 0,
        AssetAsyncLoadCallback asyncLoadCallback = null)
    {
        AssetData assetData = LoadAsset(path, groupIndex, false, asyncLoadCallback);
        if (assetData == null) {
            return default(InstanceType);
        }
        return CreateAssetInstance<InstanceType>(assetData, createParam);
    }

    public InstanceType CreateAssetInstance<InstanceType>( 
        AssetData assetData, 
        object createParam = null )
    {
        if (m_DisableLoad) {
            return default(InstanceType);
        }

        // The factory is looked up by InstanceType on first use and cached on the AssetData. Later
        // calls reuse that cached factory whatever InstanceType they pass.
        if (assetData.factoryData == null) {
            AssetFactoryData assetFactoryData = null;
            if (m_AssetFactoryList.TryGetValue(typeof(InstanceType), out assetFactoryData)) {
                assetData.factoryData = assetFactoryData;
            }
            else {
                return default(InstanceType);
            }
        }
        else if (assetData.factoryData.factoryOwner == null) {
            return default(InstanceType);
        }

        object instance = assetData.factoryData.factoryOwner.CreateAssetInstance(assetData, createParam);
        if (instance == null) {
            return default(InstanceType);
        }
        else {
            return (InstanceType)instance;
        }
    }
    /// <summary>
    /// The lookup uses the static type argument, not the runtime type of the instance, so an
    /// instance passed as object looks up typeof(object).
    /// </summary>
    public bool DestroyAssetInstance<InstanceType>( InstanceType assetInstance )
    {
        AssetFactoryData assetFactoryData = null;
        if (!m_AssetFactoryList.TryGetValue(typeof(InstanceType), out assetFactoryData)) {
            return false;
        }
        if (assetFactoryData.factoryOwner == null) {
            return false;
        }
        assetFactoryData.factoryOwner.DestroyAssetInstance(assetInstance);
        return true;
    }

    /// <summary>
    /// Registers path in the group, creating the group if needed, and then loads it. The async
    /// branch returns the AssetData at once even while assetObject is still null. The sync branch
    /// returns null if an async load is pending or the load fails.
    /// </summary>
    public AssetData LoadAsset(string path, int groupIndex = 0, bool asyncLoad = true, AssetAsyncLoadCallback asyncLoadCallback = null)
    {
        if (m_DisableLoad) {
            return null;
        }

        AssetGroupData assetGroup = null;
        if (!m_AssetGroupList.TryGetValue(groupIndex, out assetGroup)) {
            assetGroup = new AssetGroupData();
            assetGroup.assetGroupIndex = groupIndex;
            m_AssetGroupList.Add(groupIndex, assetGroup);
        }

        AssetData assetData = null;
        // An asset joins each group only once. Loading "a" into group 1 and then group 2 gives
        // groupCount 2, and loading it into group 1 again changes nothing.
        if (!m_AssetList.TryGetValue(path, out assetData)) {
            assetData = new AssetData();
            assetData.assetName = path;
            assetData.groupCount = 1;
            m_AssetList.Add(assetData.assetName, assetData);
            assetGroup.assetList.Add(assetData.assetName, assetData);
        } else if (!assetGroup.assetList.ContainsKey(path)) {
            assetGroup.assetList.Add(assetData.assetName, assetData);
            assetData.groupCount++;
        }

        if (asyncLoad) {
            // A request is queued only when the asset is neither loaded nor queued, so repeated
            // requests share one load.
            if (assetData.assetObject == null && assetData.asyncLoadData == null) {
                assetData.asyncLoadData = new AssetAsyncLoadData();
                assetData.asyncLoadData.groupIndex = groupIndex;
                assetData.asyncLoadData.assetData = assetData;
                m_AssetAsyncLoadList.AddLast(assetData.asyncLoadData);
            }
            // With a request pending, the callback waits for UpdateAsyncLoad. Otherwise the asset
            // object is already present and the callback runs immediately, inside this call.
            if (asyncLoadCallback != null) {
                if (assetData.asyncLoadData != null) {
                    if (assetData.asyncLoadData.asyncLoadCallbackList == null) {
                        assetData.asyncLoadData.asyncLoadCallbackList = new List<AssetAsyncLoadCallback>();
                    }
                    assetData.asyncLoadData.asyncLoadCallbackList.Add(asyncLoadCallback);
                }
                else {
                    asyncLoadCallback(assetData);
                }
            }
        }else {
            // A sync request for an asset whose async load is still pending returns null rather
            // than loading it twice, and the queued request is left in place.
            if (assetData.asyncLoadData != null) {
                assetData = null;

            } else if (assetData.assetObject == null) {
                assetData.assetObject = LoadResource<UnityEngine.Object>(path, groupIndex);
                if (assetData.assetObject == null) {
                    Debug.LogErrorFormat("FAILED to load resource {0}", path);
                    // A failed sync load undoes this call's group registration, and the cache
                    // entry goes too if no other group holds it.
                    RemoveAsset(groupIndex, assetData);
                    assetData = null;
                }
            }
        }
        return assetData;
    }

    /// <summary>
    /// Lowers the share count. At zero, the entry leaves m_AssetList, its factory destroys the
    /// source, any queued or completed request is removed so its callbacks never fire, and the
    /// object is unloaded unless it is a GameObject. Callers remove the entry from group
    /// dictionaries themselves.
    /// </summary>
    private void RemoveAssetInternal(AssetData assetData)
    {
        assetData.groupCount--;
        if (assetData.groupCount <= 0) {
            m_AssetList.Remove(assetData.assetName);

            if (assetData.factoryData != null) {
                if (assetData.factoryData.factoryOwner != null) {
                    assetData.factoryData.factoryOwner.DestroyAssetSource(assetData);
                }
                assetData.factoryData = null;
            }
            if (assetData.asyncLoadData != null) {
                // A request sits in exactly one of the two lists: the queue until it is loaded,
                // then the completion list if it has callbacks.
                if (!m_AssetAsyncLoadList.Remove(assetData.asyncLoadData)) {
                    m_AssetAsyncCompleteList.Remove(assetData.asyncLoadData);
                }
                assetData.asyncLoadData = null;
            }
            if (assetData.assetObject != null) {
                // Prefabs are not unloaded here; the Chinese note below explains that unloading
                // one breaks the reference the GameObject factory keeps.
                if (assetData.assetObject is GameObject) {
                    //此处代码废弃，Unload() 对 prefab进行unload以后，导致在 AssetGameObjecetFactory 中对prefab的引用失效，
                    //_DestroyAssetSource只能对找到的key进行删除，此处 直接return,防止出错，当预制体未存在bundle内，直接由resource.load读取的资源，
                    //  不会对引用导致失效，所以采用 Resources.UnloadAsset(fileobj) 仅释放该对象
                } else {
                    UnloadResource(assetData.assetObject);
                }
                assetData.assetObject = null;
            }
        }
    }
    /// <summary>
    /// Removes the asset only if the group holds this very AssetData instance. Returns true
    /// whenever the group exists, even if nothing was removed.
    /// </summary>
    public bool RemoveAsset(int groupIndex, AssetData assetData)
    {
        AssetGroupData assetGroup = null;
        if (!m_AssetGroupList.TryGetValue(groupIndex, out assetGroup)) {
            return false;
        }
        AssetData assetRemove = null;
        if ( assetGroup.assetList.TryGetValue(assetData.assetName, out assetRemove) &&
            assetRemove == assetData) {
            assetGroup.assetList.Remove(assetData.assetName);
            RemoveAssetInternal(assetData);
        }
        return true;
    }

    /// <summary>
    /// Each asset gives up one share, so assets also held by other groups stay cached. The bundle
    /// service then unloads the group, and Unity frees unreferenced assets.
    /// </summary>
    public void RemoveAssetGroup(int groupIndex)
    {
        AssetGroupData assetGroupData = null;
        if (!m_AssetGroupList.TryGetValue(groupIndex, out assetGroupData)) {
            return;
        }
        foreach (var assetData in assetGroupData.assetList.Values) {
            RemoveAssetInternal(assetData);
        }
        assetGroupData.assetList.Clear();
        m_AssetGroupList.Remove(groupIndex);
        m_BundleService.UnloadAssetGroup(groupIndex);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// List.Remove drops only the first match, so a callback registered twice on one request stays
    /// once.
    /// </summary>
    public void RemoveAsyncLoadCallback( AssetAsyncLoadCallback callback )
    {
        foreach( AssetAsyncLoadData loadData in m_AssetAsyncLoadList ) {
            if (loadData.asyncLoadCallbackList != null) {
                loadData.asyncLoadCallbackList.Remove(callback);
            }
        }

        foreach (AssetAsyncLoadData loadData in m_AssetAsyncCompleteList) {
            loadData.asyncLoadCallbackList.Remove(callback);
        }
    }

    /// <summary>
    /// Loads queued requests in order until the queue is empty or about 50 ms have passed, and
    /// always loads at least one. Returns true if work remains. Example: with three 30 ms loads,
    /// the first ends at 30 ms and the loop continues; the second ends at 60 ms, the loop breaks,
    /// and one request remains.
    /// </summary>
    public bool AsyncLoadAsset()
    {
        if (m_AssetAsyncLoadList.Count == 0) {
            return false;
        }

        float realFirstTime = Time.realtimeSinceStartup;

        // Loop to load resource.
        while (m_AssetAsyncLoadList.Count != 0) {
            // Retrieve and load first request.
            LinkedListNode<AssetAsyncLoadData> node = m_AssetAsyncLoadList.First;
            AssetData assetData = node.Value.assetData;
            // A failure is only logged. The request is still consumed, and its callbacks receive
            // an AssetData whose assetObject is null.
            assetData.assetObject = LoadResource<UnityEngine.Object>(assetData.assetName, node.Value.groupIndex);
            if (assetData.assetObject == null) {
                Debug.LogErrorFormat("FAILED to load resource, name:{0}", assetData.assetName);
            }

            m_AssetAsyncLoadList.Remove( node );

            // complete
            if ( node.Value.asyncLoadCallbackList != null && node.Value.asyncLoadCallbackList.Count > 0) {
                // The removed node is re-linked into the completion list. asyncLoadData stays set
                // until the callbacks fire, so RemoveAssetInternal can still find the request, and
                // new LoadAsset callbacks are appended to it.
                m_AssetAsyncCompleteList.AddLast(node);
            } else {
                assetData.asyncLoadData = null;
            }

            // 尽量每次加载都结束，或者本次异步加载超过一定时间则结束循环让Player能处理后续部分
            float lastTime = Time.realtimeSinceStartup;
            // The 0.05 s slice is fixed and independent of m_MaxLoadPeriod. It is checked after
            // each load, which guarantees progress.
            if (lastTime >= realFirstTime + 0.05) {
                break;
            }
        }

        LogUtil.Log(string.Format("AsyncLoadAsset to next count = {0}", m_AssetAsyncLoadList.Count));

        return (m_AssetAsyncLoadList.Count != 0);
    }
    /// <summary>
    /// Empties the queue within this call, but callbacks still wait for the next UpdateAsyncLoad.
    /// </summary>
    public void LoadAllAsset()
    {
        while (AsyncLoadAsset()) {
            ;
        }
    }

    /// <summary>
    /// Loading runs only while m_LoadFrameCur is below m_LoadFrameNext, and this is compared before
    /// updateNextFrameID raises the limit. From cur 0 and next 1, calls passing false load once and
    /// then return early until a call passes true; the call after that one loads. Early returns
    /// also skip firing callbacks.
    /// </summary>
    public void UpdateAsyncLoad(bool loadOnce, bool updateNextFrameID)
    {
        bool noNext = ( m_LoadFrameCur >= m_LoadFrameNext );
        //更新下一帧编号
        if (updateNextFrameID) {
            m_LoadFrameNext++;
        }
            
        if (noNext) {
            return;
        }
        m_LoadFrameCur++;
        // Repeats whole slices until the queue empties or m_MaxLoadPeriod has passed. The budget
        // is checked only after a slice, so it can overrun by up to one slice.
        if (!loadOnce) {
            // 一个异步周期
            float timeEnd = Time.realtimeSinceStartup + m_MaxLoadPeriod;
            while (AsyncLoadAsset()) {
                // 剩余时间大于下一个请求的周期
                if (timeEnd <= Time.realtimeSinceStartup) {
                    break;
                }
            }
        }
        else {
            AsyncLoadAsset();
        }

        if (m_AssetAsyncCompleteList.Count != 0) {
            // Walked node by node, since a callback may remove another asset's entry from the list.
            for (var node = m_AssetAsyncCompleteList.First; node != null; node = node.Next) {
                var loadData = node.Value;
                // Cleared before the callbacks run, so a callback that loads the same asset again
                // with a callback has it called at once instead of appended to the list being
                // iterated.
                loadData.assetData.asyncLoadData = null;
                for(int index = 0; index < loadData.asyncLoadCallbackList.Count; index++ ) {
                    loadData.asyncLoadCallbackList[index](loadData.assetData);
                }
            }
            m_AssetAsyncCompleteList.Clear();
        }
    }
    public int GetAsyncLoadCount()
    {
        return m_AssetAsyncLoadList.Count;
    }
    /// <summary>
    /// The asset AsyncLoadAsset will load next, or null when the queue is empty.
    /// </summary>
    public string GetNextAsyncLoadAssetName()
    {
        if (m_AssetAsyncLoadList.Count <= 0) {
            return null;
        }
        return m_AssetAsyncLoadList.First.Value.assetData.assetName;
    }

    /// <summary>
    /// Sets only the outer budget UpdateAsyncLoad uses, not the 50 ms slice inside AsyncLoadAsset.
    /// </summary>
    public void SetMaxAsyncLoadPeriod(float period)
    {
        m_MaxLoadPeriod = period;
    }

    /// <summary>
    /// Tries the bundle service first and falls back to Resources.Load with the same path, which
    /// yields null when neither has it.
    /// </summary>
    public T LoadResource<T>(string path, int groupIndex = 0) where T : UnityEngine.Object
    {
        var obj = m_BundleService.LoadAsset<T>(path, groupIndex, false, false);
        if (obj == null) {
            obj = Resources.Load<T>(path);  
        }
        return obj;
    }

    /// <summary>
    /// Group 0 is refused. The bundle result is not checked; whether the scene can be loaded
    /// decides. The scene is loaded additively by its file name, so "maps/town" becomes "town".
    /// </summary>
    public bool LoadSceneResource(string path, int groupIndex)
    {
        if (groupIndex == 0) {
            return false;
        }

        m_BundleService.LoadAsset<UnityEngine.Object>(path, groupIndex, false, true);
        int posSeparator = path.LastIndexOf('/');
        if (posSeparator >= 0) {
            path = path.Substring(posSeparator + 1);
        }

        if (Application.CanStreamedLevelBeLoaded(path)) {
            UnityEngine.SceneManagement.SceneManager.LoadScene(path, UnityEngine.SceneManagement.LoadSceneMode.Additive);
            return true;
        }
        else {
            return false;
        }
    }

    //使用assetbundle的地方需要添加后缀名，否则获取不到,直接使用resource.load访问不需要加后缀名
    public TextAsset LoadScriptResource(string path, int groupIndex)
    {
        // "ui/menu" is looked up as "ui/menu.txt" in bundles, but as "ui/menu" in Resources.
        var obj = m_BundleService.LoadAsset<TextAsset>(path + ".txt", groupIndex, false, false);
        if (obj == null) {
            obj = Resources.Load<TextAsset>(path);
        }
        return obj;
    }

    public TextAsset LoadTextResource(string path, int groupIndex)
    {
        return LoadResource<TextAsset>(path, groupIndex);
    }

    public void UnloadResource(UnityEngine.Object resource)
    {
        Resources.UnloadAsset(resource);
    }

    public void UnloadSceneResource(string path)
    {
        // The scene was opened by its file name, as in LoadSceneResource.
        int posSeparator = path.LastIndexOf('/');
        if (posSeparator >= 0) {
            path = path.Substring(posSeparator + 1);
        }
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(path);
    }

    /// <summary>
    /// These static helpers bypass the cache, groups and bundle service, so their results are never
    /// released by group removal and must be unloaded with UnloadUnmanagedAsset.
    /// </summary>
    public static T LoadUnmanagedAsset<T>(string path) where T : UnityEngine.Object
    {
        return Resources.Load<T>(path);
    }
    public static TextAsset LoadUnmanagedText(string path)
    {
        return LoadUnmanagedAsset<TextAsset>(path);
    }
    public static void UnloadUnmanagedAsset(UnityEngine.Object assetObject)
    {
        Resources.UnloadAsset(assetObject);
    }

    /// <summary>
    /// Passes the music channel as createParam to whichever factory is registered for
    /// AudioInstance.
    /// </summary>
    public AudioInstance CreateAudioInstance(AssetData bgmAsset)
    {
        return CreateAssetInstance<AudioInstance>(bgmAsset, AudioChannelType.AUDIO_CHANNEL_MUSIC);
    }

    private bool m_DisableLoad = false;
    /// <summary>
    /// Together with m_LoadFrameNext, this gates UpdateAsyncLoad to one loading pass per granted
    /// frame ID.
    /// </summary>
    private int m_LoadFrameCur = 0;
    private int m_LoadFrameNext = 1;
    private float m_MaxLoadPeriod = 0.05f; // 50ms

    private Dictionary<int, AssetGroupData> m_AssetGroupList = new Dictionary<int, AssetGroupData>();
    /// <summary>
    /// Each cached asset appears here once by path, shared by every group that holds it.
    /// </summary>
    private Dictionary<string, AssetData> m_AssetList = new Dictionary<string, AssetData>();
    /// <summary>
    /// Requests waiting to load, in the order they were made.
    /// </summary>
    private LinkedList<AssetAsyncLoadData> m_AssetAsyncLoadList = new LinkedList<AssetAsyncLoadData>();
    /// <summary>
    /// Loaded requests whose callbacks run in the next UpdateAsyncLoad that gets past its frame
    /// check.
    /// </summary>
    private LinkedList<AssetAsyncLoadData> m_AssetAsyncCompleteList = new LinkedList<AssetAsyncLoadData>();

    private Dictionary<Type, AssetFactoryData> m_AssetFactoryList = new Dictionary<Type, AssetFactoryData>();
    private AssetGameObjectFactory m_AssetGameObjectFactory;
    private BundleService m_BundleService;

    /// <summary>
    /// A group's own index of the AssetData objects it holds. These are the same objects as in
    /// m_AssetList.
    /// </summary>
    private class AssetGroupData
    {
        public int assetGroupIndex;
        public Dictionary<string, AssetData> assetList = new Dictionary<string, AssetData>();
    }
}
