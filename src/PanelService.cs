/*
 * Manages the lifetime of UI panels: it binds panel configuration to prefab assets per group,
 * creates panel objects from those assets, and destroys them on request, after a timeout or after
 * a close delay. Configs enter through ParsePanelConfig or AddPanelConfig, which group panels by
 * prefab so that every panel using one prefab shares a single asset record. Creation runs
 * CreatePanelInstanceWithAttach, then CreatePanelInstanceInternal, then CreatePanelInstanceEnd.
 * Single-instance slots can evict or queue competing panels. Closing runs DestroyPanelInstance,
 * then DestroyPanelInstanceInternal, and Update drives both the auto-close timers and the delayed
 * close step. Initialize must run before any config or panel call, and SetUIRoot before creating
 * panels that are not attached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Exposes the class to Lua scripts through xLua.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class PanelService
{
    /// <summary>
    /// Private, so the only instance is the one Get hands out.
    /// </summary>
    PanelService()
    {
    }
    /// <summary>
    /// Lazily creates the shared instance with double-checked locking: the outer null test skips
    /// the lock once the instance exists, and the inner test stops two threads that both passed the
    /// outer test from each creating one.
    /// </summary>
    public static PanelService Get()
    {
        if (s_Singleton == null)
        {
            lock (s_SingletonLock)
            {
                if (s_Singleton == null)
                {
                    s_Singleton = new PanelService();
                }
            }
        }
        return s_Singleton;
    }
    /// <summary>
    /// Must run before ParsePanelConfig, AddPanelConfig or any panel creation, since those
    /// dereference the data cache created here; a second call discards every parsed config by
    /// replacing the cache.
    /// </summary>
    public bool Initialize(AssetService assetService)
    {
        m_AssetService = assetService;
        m_PanelDataCache = new PanelDataCache();
        m_Inited = true;
        return true;
    }
    public void Destroy()
    {
        // Cleared first so the ClearPanelGroup calls below skip Resources.UnloadUnusedAssets for
        // every group.
        m_Inited = false;
        // ClearPanelGroup only empties each group's lists and leaves the keys in place, so
        // enumerating the keys while it runs is allowed.
        foreach (int groupIndex in m_PanelGroupList.Keys)
        {
            ClearPanelGroup(groupIndex);
        }
        m_PanelInstanceList.Clear();
        m_PanelAssetList.Clear();
        m_PanelExtraAssetList.Clear();
        if (m_PanelDataCache != null)
        {
            // DestroyPanelInstance checks for a null cache, so any panel destroyed after this call
            // logs an error and returns false.
            m_PanelDataCache.ClearPanelData();
            m_PanelDataCache = null;
        }
        m_PanelRoot = null;
    }
    /// <summary>
    /// Runs once per frame: collects entries whose time has passed into a scratch list first,
    /// because the dictionary cannot be changed while it is being enumerated.
    /// </summary>
    public void Update()
    {
        if (m_PanelDelayDestroyList.Count == 0)
        {
            return;
        }
        float curTime = Time.time;
        foreach (PanelDelayDestroyData data in m_PanelDelayDestroyList.Values)
        {
            // Example: an entry made at Time.time 10 with a 5 second close time has destroyTime 15
            // and is picked up on the first frame where Time.time is at least 15.
            if (data.destroyTime <= curTime)
            {
                m_DestroyPanelList.Add(data);
            }
        }
        if (m_DestroyPanelList.Count > 0)
        {
            for (int i = 0; i < m_DestroyPanelList.Count; ++i)
            {
                PanelDelayDestroyData data = m_DestroyPanelList[i];
                // Removed before destroying so that a close callback that asks for another delay
                // can add a fresh entry for the same instance.
                m_PanelDelayDestroyList.Remove(data.destroyPanelInstance);
                // An instance not yet closing has reached its auto-close time and goes through the
                // full close path with callbacks; one already in the delay state finished its
                // close delay and is torn down directly.
                if (!data.destroyPanelInstance.IsDelayDestroy())
                {
                    DestroyPanelInstance(data.destroyPanelInstance);
                }
                else
                {
                    DestroyPanelInstanceInternal(data.destroyPanelInstance);
                }
            }
            m_DestroyPanelList.Clear();
        }
    }
    /// <summary>
    /// Parent used for panels that are not attached to another object; must be set before such
    /// panels are created.
    /// </summary>
    public void SetUIRoot(GameObject rootObject)
    {
        m_PanelRoot = rootObject;
    }
    /// <summary>
    /// While disabled, panel creation and extra asset loading return early without doing anything.
    /// </summary>
    public void SetDisable(bool disable)
    {
        m_Disable = disable;
    }
    /// <summary>
    /// Tears down every panel asset, live instance and extra asset owned by the group without
    /// running close callbacks; the group entry stays registered but empty. With keepAssetSource
    /// the asset service keeps the loaded sources and only this service's references are dropped.
    /// </summary>
    public void ClearPanelGroup(int groupIndex, bool keepAssetSource = false)
    {
        PanelGroupData group;
        if (!m_PanelGroupList.TryGetValue(groupIndex, out group))
        {
            return;
        }
        List<PanelAssetData> panelGroup = group.panelAssetGroup;
        if (panelGroup.Count > 0)
        {
            for (int i = 0; i < panelGroup.Count; ++i)
            {
                PanelAssetData panelAssetData = panelGroup[i];
                // Frees the prefab key, so a later LoadPanelData can bind this prefab to a new
                // record.
                m_PanelAssetList.Remove(panelAssetData.panelPrefab);
                // A null panelAsset means the prefab was never loaded or was already released, so
                // there can be no instances to destroy.
                if (panelAssetData.panelAsset != null)
                {
                    for(int j = 0; j < panelAssetData.panelInstanceList.Count; ++j)
                    {
                        PanelInstance panelInstance = panelAssetData.panelInstanceList[j];
                        PanelConfig config = panelInstance.GetPanelData().panelConfig;
                        // Pending auto-close or close-delay entries must go, otherwise Update
                        // would later try to destroy an object already destroyed here.
                        m_PanelDelayDestroyList.Remove(panelInstance);
                        // Frees the shared slot only if this instance holds it and drops every
                        // queued request for the slot, since those requests may belong to panels
                        // of this group.
                        if (config.singleInstance && config.singleInstanceID > 0)
                        {
                            PanelInstance inst;
                            if (m_PanelSingleInstanceList.TryGetValue(config.singleInstanceID, out inst) && panelInstance == inst)
                            {
                                m_PanelSingleInstanceList.Remove(config.singleInstanceID);
                            }
                            List<PanelDelayCreateData> queue;
                            if (config.singleInstanceQueue && m_PanelSingleInstanceQueue.TryGetValue(config.singleInstanceID, out queue))
                            {
                                queue.Clear();
                            }
                        }
                        List<PanelInstance> list;
                        if (m_PanelInstanceList.TryGetValue(config.panelID, out list))
                        {
                            list.Remove(panelInstance);
                        }
                        // Instances are destroyed directly here, so IsDelayDestroy is not
                        // consulted and panels that are mid-close are removed as well.
                        panelInstance.ClearPanelItem();
                        m_AssetService.DestroyAssetInstance(panelInstance.GetPanelObject());
                    }
                    panelAssetData.panelInstanceList.Clear();
                    if (!keepAssetSource)
                    {
                        m_AssetService.RemoveAsset(panelAssetData.panelGroupIndex, panelAssetData.panelAsset);
                    }
                    panelAssetData.panelAsset = null;
                }
                // Item assets only exist for configs with itemConfig entries, and individual slots
                // stay null when the item has no prefab or caching is off.
                if (panelAssetData.panelItemAsset != null)
                {
                    if (!keepAssetSource)
                    {
                        for (int j = 0; j < panelAssetData.panelItemAsset.Length; ++j )
                        {
                            AssetData itemAsset = panelAssetData.panelItemAsset[j];
                            if (itemAsset != null)
                            {
                                m_AssetService.RemoveAsset(panelAssetData.panelGroupIndex, itemAsset);
                            }
                        }
                    }
                    panelAssetData.panelItemAsset = null;
                }
                // Removes every config bound to this prefab from the data cache, so those panel
                // IDs can no longer be created until they are parsed again.
                for (int j = 0; j < panelAssetData.panelConfigList.Count; ++j)
                {
                    if (!m_PanelDataCache.RemovePanelData(panelAssetData.panelConfigList[j].panelID))
                    {
                        Debug.LogErrorFormat("panel data not found, {0}", panelAssetData.panelConfigList[j].panelID);
                    }
                }
            }
            panelGroup.Clear();
        }
        // Extra assets are keyed by path in both the group map and the global map, so both are
        // cleared.
        Dictionary<string, PanelExtraAssetData> extraAssetGroup = group.panelExtraAssetGroup;
        if (extraAssetGroup.Count > 0)
        {
            foreach (KeyValuePair<string, PanelExtraAssetData> extraAssetEntry in extraAssetGroup)
            {
                m_PanelExtraAssetList.Remove(extraAssetEntry.Key);
                PanelExtraAssetData extraData = extraAssetEntry.Value;
                // Only textures are unloaded explicitly; atlas and font objects are just dropped
                // and left to the unload below.
                if (extraData.extraTexture != null && !keepAssetSource)
                {
                    m_AssetService.UnloadResource(extraData.extraTexture);
                }
                extraData.extraTexture = null;
                extraData.extraObject = null;
            }
            extraAssetGroup.Clear();
        }
        // Skipped during Destroy so the unload runs at most once per explicit group clear rather
        // than once per group at shutdown.
        if (m_Inited)
        {
            Resources.UnloadUnusedAssets();
        }
    }
    /// <summary>
    /// Returns false without touching assets when parsing fails; on success newly parsed panels are
    /// bound to groupIndex.
    /// </summary>
    public bool ParsePanelConfig(string filename, int groupIndex)
    {
        if (!m_PanelDataCache.ParsePanelData(filename))
        {
            return false;
        }
        LoadPanelData(groupIndex);
        return true;
    }
    /// <summary>
    /// An empty array is ignored; otherwise the configs are added to the cache and bound to the
    /// group like parsed ones.
    /// </summary>
    public void AddPanelConfig(PanelConfig[] panelList, int groupIndex)
    {
        if (panelList.Length <= 0)
        {
            return;
        }
        m_PanelDataCache.AddPanelData(panelList, null);
        LoadPanelData(groupIndex);
    }
     /// <summary>
     /// Binds every cached panel that has no asset record yet to one, so calling it repeatedly only
     /// affects panels added since the last call. Panels sharing a prefab path share one
     /// PanelAssetData, and the first panel's group and cache setting win.
     /// </summary>
     void LoadPanelData (int groupIndex)
    {
        Dictionary<string, PanelData> panelDataList = m_PanelDataCache.GetPanelList();
        foreach (PanelData data in panelDataList.Values)
        {
            // Already bound earlier, possibly to another group; rebinding would add its config to
            // an asset record twice.
            if (data.panelAssetData != null)
            {
                continue;
            }
            PanelConfig config = data.panelConfig;
            if(config.panelPrefab == null)
            {
                Debug.LogErrorFormat("no prefab value, {0}", config.panelID);
                continue;
            }
            PanelAssetData assetData;
            if (!m_PanelAssetList.TryGetValue(config.panelPrefab, out assetData))
            {
                assetData = new PanelAssetData();
                assetData.panelGroupIndex = groupIndex;
                assetData.enableCache = config.enableCache;
                assetData.panelPrefab = config.panelPrefab;
                // With caching on, the prefab is loaded now and kept until the group is cleared;
                // otherwise it is loaded on first creation and released when the last instance
                // closes.
                if (config.enableCache)
                {
                    assetData.panelAsset = m_AssetService.LoadAsset(config.panelPrefab, groupIndex, config.asyncLoad, null);
                }
                if (config.itemConfig != null && config.itemConfig.Length > 0)
                {
                    // The array length matches itemConfig, so item index i maps to slot i even
                    // where a slot stays null.
                    assetData.panelItemAsset = new AssetData[config.itemConfig.Length];
                    if (config.enableCache)
                    {
                        for (int index = 0; index < config.itemConfig.Length; ++index)
                        {
                            if (config.itemConfig[index].itemPrefab != null)
                            {
                                assetData.panelItemAsset[index] = m_AssetService.LoadAsset(config.itemConfig[index].itemPrefab, groupIndex, config.itemConfig[index].itemAsyncLoad, null);
                            }
                        }
                    }
                }
                // Registered globally by prefab path and in its group, which is how
                // ClearPanelGroup later finds it.
                m_PanelAssetList.Add(config.panelPrefab, assetData);
                PanelGroupData groupData;
                if (!m_PanelGroupList.TryGetValue(groupIndex, out groupData))
                {
                    groupData = new PanelGroupData();
                    m_PanelGroupList.Add(groupIndex, groupData);
                }
                groupData.panelAssetGroup.Add(assetData);
            }
            else
            {
                // A later panel reusing the prefab cannot change how the shared record behaves, so
                // mismatches are only logged and the first settings stay.
                if (assetData.enableCache != config.enableCache)
                {
                    Debug.LogErrorFormat("inconsistance enableCache value, prefab:{0} cache:{1} new:{2}", assetData.panelPrefab, assetData.enableCache, config.enableCache);
                }
                if (assetData.panelGroupIndex != groupIndex)
                {
                    Debug.LogErrorFormat("inconsistance group index, prefab:{0} cache:{1} new:{2}", assetData.panelPrefab, assetData.panelGroupIndex, groupIndex);
                }
            }
            // Every config using this prefab is recorded so clearing the group can remove each of
            // them from the data cache.
            data.panelAssetData = assetData;
            assetData.panelConfigList.Add(config);
        }
    }
    /// <summary>
    /// Converts the type name through the data cache; an unknown name logs an error and loads
    /// nothing.
    /// </summary>
    public void LoadPanelExtraAsset(int groupIndex, string assetType, string assetPath)
    {
        PanelWidgetType type = m_PanelDataCache.TranslateWidgetType(assetType);
        if (type == PanelWidgetType.PANEL_WIDGET_NONE)
        {
            Debug.LogErrorFormat("extra asset type name invalid, {0} group:{1}", assetType, groupIndex);
            return;
        }
        LoadPanelExtraAssetInternal(groupIndex, type, assetPath);
    }
    /// <summary>
    /// Loads an atlas, texture or font once per path and registers it with a group; failed loads
    /// register nothing, so a later call may retry.
    /// </summary>
    void LoadPanelExtraAssetInternal(int groupIndex, PanelWidgetType assetType, string assetPath)
    {
        if (m_Disable)
        {
            return;
        }
        PanelExtraAssetData extraData;
        // A path already loaded keeps its first group, and a different group here is only logged,
        // so clearing that other group will not unload it.
        if (m_PanelExtraAssetList.TryGetValue(assetPath, out extraData))
        {
            if (extraData.panelGroupIndex != groupIndex)
            {
                Debug.LogErrorFormat("inconsistance group index, path:{0} cache:{1} new:{2}", assetPath, extraData.panelGroupIndex, groupIndex);
            }
            return;
        }
        GameObject extraObject = null;
        Texture2D extraTexture = null;
        // Atlas and font entries keep the GameObject and must carry the matching component;
        // texture entries keep the Texture2D, so exactly one of the two fields is set for these
        // three types.
        switch (assetType)
        {
            case PanelWidgetType.PANEL_WIDGET_ATLAS:
                extraObject = m_AssetService.LoadResource<GameObject>(assetPath, groupIndex);
                if (extraObject == null)
                {
                    Debug.LogErrorFormat("extra atlas object not find, {0} group:{1}", assetPath, groupIndex);
                    return;
                }
                if (extraObject.GetComponent<UIAtlas>() == null)
                {
                    Debug.LogErrorFormat("extra atlas component not find, {0} group:{1}", assetPath, groupIndex);
                    return;
                }
                break;
            case PanelWidgetType.PANEL_WIDGET_TEXTURE:
                extraTexture = m_AssetService.LoadResource<Texture2D>(assetPath, groupIndex);
                if (extraTexture == null)
                {
                    Debug.LogErrorFormat("extra texture not find, {0} group:{1}", assetPath, groupIndex);
                    return;
                }
                break;
            case PanelWidgetType.PANEL_WIDGET_FONT:
                extraObject = m_AssetService.LoadResource<GameObject>(assetPath, groupIndex);
                if (extraObject == null)
                {
                    Debug.LogErrorFormat("extra font object not find, {0} group:{1}", assetPath, groupIndex);
                    return;
                }
                if (extraObject.GetComponent<UIFont>() == null)
                {
                    Debug.LogErrorFormat("extra font component not find, {0} group:{1}", assetPath, groupIndex);
                    return;
                }
                break;
        }
        extraData = new PanelExtraAssetData();
        extraData.extraAssetType = assetType;
        extraData.extraObject = extraObject;
        extraData.extraTexture = extraTexture;
        extraData.panelGroupIndex = groupIndex;
        m_PanelExtraAssetList.Add(assetPath, extraData);
        PanelGroupData groupData;
        // The group record is created on demand, so a group may hold only extra assets and no
        // panels.
        if (!m_PanelGroupList.TryGetValue(groupIndex, out groupData))
        {
            groupData = new PanelGroupData();
            m_PanelGroupList.Add(groupIndex, groupData);
        }
        groupData.panelExtraAssetGroup.Add(assetPath, extraData);
    }
     /// <summary>
     /// Returns null and logs when the path was never loaded or its group has been cleared.
     /// </summary>
     PanelExtraAssetData GetPanelExtraAsset(string assetPath)
    {
        PanelExtraAssetData extraData;
        if(!m_PanelExtraAssetList.TryGetValue(assetPath, out extraData))
        {
            Debug.LogErrorFormat("extra asset not find, {0}", assetPath);
        }
        return extraData;
    }
    /// <summary>
    /// A null extraObject means the entry was loaded as a texture, so there is no atlas to return.
    /// </summary>
    public UIAtlas GetPanelAtlas(string path)
    {
        PanelExtraAssetData extraData = GetPanelExtraAsset(path);
        if (extraData == null)
        {
            return null;
        }
        if (extraData.extraObject == null)
        {
            Debug.LogErrorFormat("extra asset type is not atlas, {0}", path);
            return null;
        }
        return extraData.extraObject.GetComponent<UIAtlas>();
    }
    /// <summary>
    /// Same lookup as the atlas getter, but returns the UIFont component of the stored object.
    /// </summary>
    public UIFont GetPanelUIFont(string path)
    {
        PanelExtraAssetData extraData = GetPanelExtraAsset(path);
        if (extraData == null)
        {
            return null;
        }
        if (extraData.extraObject == null)
        {
            Debug.LogErrorFormat("extra asset type is not uifont, {0}", path);
            return null;
        }
        return extraData.extraObject.GetComponent<UIFont>();
    }
    public Texture2D GetPanelTexture(string path)
    {
        PanelExtraAssetData extraData = GetPanelExtraAsset(path);
        if (extraData == null)
        {
            return null;
        }
        // The texture is still returned (null) after logging when the path holds an atlas or font.
        if (extraData.extraTexture == null)
        {
            Debug.LogErrorFormat("extra asset type is not texture, {0}", path);
        }
        return extraData.extraTexture;
    }
    /// <summary>
    /// The value returned is a delay in seconds: above zero keeps the panel alive in the delay
    /// state for that long before it is torn down.
    /// </summary>
    public delegate float PanelCloseCallback(PanelInstance panelInstance);
    public delegate void PanelCreateCallback(PanelInstance panelInstance);
    public delegate void PanelOpenCallback(PanelInstance panelInstance);
    /// <summary>
    /// Shortcut with no attach target, zero offset and unit scale.
    /// </summary>
    public PanelInstance CreatePanelInstance(string panelID, bool asyncLoad, float closeTime, PanelCreateCallback panelCreateCallback, params object[] args)
    {
        return CreatePanelInstanceWithAttach(panelID, Vector3.zero, null, null, false, asyncLoad, closeTime, panelCreateCallback, args);
    }
    /// <summary>
    /// Returns the new instance when it can be built now; returns null when creation fails, is
    /// queued behind a single-instance slot, or waits on an async load, in which case
    /// panelCreateCallback delivers the instance later.
    /// </summary>
    public PanelInstance CreatePanelInstanceWithAttach(string panelID, Vector3 attachPosScale, GameObject attachObject, string attachParent, bool attach, bool asyncLoad, float closeTime, PanelCreateCallback panelCreateCallback, params object[] args)
    {
        if (m_Disable)
        {
            return null;
        }
        PanelData panelData = m_PanelDataCache.GetPanelData(panelID);
        if (panelData == null)
        {
            Debug.LogErrorFormat("panel data not found, id:{0}", panelID);
            return null;
        }
        // With asyncLoad, an already loaded prefab is still instantiated immediately and only a
        // missing one triggers a load.
        if (asyncLoad)
        {
            if (panelData.panelAssetData == null)
            {
                Debug.LogErrorFormat("panel asset not created, id:{0}", panelID);
                return null;
            }
            // The callback stores the loaded asset on the shared record before creating, so later
            // requests find it loaded.
            if (panelData.panelAssetData.panelAsset == null || panelData.panelAssetData.panelAsset.assetObject == null)
            {
                m_AssetService.LoadAsset(panelData.panelAssetData.panelPrefab, panelData.panelAssetData.panelGroupIndex, true, (AssetData assetData) =>
                {
                    LoadPanelCallback(assetData, panelData, attachPosScale, attachObject, attachParent, attach, closeTime, panelCreateCallback, args);
                });
                // Null here does not mean failure; the caller receives the instance through
                // panelCreateCallback once the load completes.
                return null;
            }
        }
        else
        {
            if (panelData.panelAssetData == null)
            {
                Debug.LogErrorFormat("panel asset not created, id:{0}", panelID);
                return null;
            }
            // Synchronous path loads a never-loaded prefab on the spot; a null result means the
            // load failed.
            if (panelData.panelAssetData.panelAsset == null)
            {
                panelData.panelAssetData.panelAsset = m_AssetService.LoadAsset(panelData.panelAssetData.panelPrefab, panelData.panelAssetData.panelGroupIndex, false, null);
                if (panelData.panelAssetData.panelAsset == null)
                {
                    return null;
                }
            }
            else if (panelData.panelAssetData.panelAsset.assetObject == null)
            {
                // An asset record exists but its object is not ready, which means an async load is
                // still running and cannot be waited on synchronously.
                Debug.LogErrorFormat("panel asset not loaded yet, should use asyncLoad to prevent this, id:{0}", panelID);
                return null;
            }
        }
        return CreatePanelInstance(panelData, attachPosScale, attachObject, attachParent, attach, closeTime, panelCreateCallback, args);
    }
     /// <summary>
     /// Shared by direct creation, async load completion and dequeued single-instance requests, so
     /// all three apply content and callbacks the same way.
     /// </summary>
     PanelInstance CreatePanelInstance(PanelData panelData, Vector3 attachPosScale, GameObject attachObject, string attachParent, bool attach, float closeTime, PanelCreateCallback panelCreateCallback, params object[] args)
    {
        PanelDelayCreateData delayCreateData;
        PanelInstance instance = CreatePanelInstanceInternal(panelData, attachPosScale, attachObject, attachParent, attach, out delayCreateData);
        // The request was queued behind a busy single-instance slot; the remaining parameters are
        // stored so DestroyPanelInstance can replay them when the slot frees.
        if (delayCreateData != null)
        {
            delayCreateData.closeTime = closeTime;
            delayCreateData.createArgs = args;
            delayCreateData.createCallback = panelCreateCallback;
            return null;
        }
        // Content is set before CreatePanelInstanceEnd so callbacks see a filled panel; a failed
        // creation still reaches the create callback with null.
        if(instance != null)
        {
            instance.SetPanelContent(args);
        }
        CreatePanelInstanceEnd(instance, closeTime, panelCreateCallback);
        return instance;
    }
     /// <summary>
     /// Completion handler for async prefab loads started by CreatePanelInstanceWithAttach.
     /// </summary>
     void LoadPanelCallback(AssetData assetData, PanelData panelData, Vector3 attachPosScale, GameObject attachObject, string attachParent, bool attach, float closeTime, PanelCreateCallback panelCreateCallback, params object[] args)
    {
        panelData.panelAssetData.panelAsset = assetData;
        CreatePanelInstance(panelData, attachPosScale, attachObject, attachParent, attach, closeTime, panelCreateCallback, args);
    }
     /// <summary>
     /// Builds and registers the panel object. Single-instance panels with ID zero or less replace
     /// the newest instance of the same panel ID; those with a positive ID share one slot across
     /// panel IDs, where the occupant is evicted, or with singleInstanceQueue the new request is
     /// queued and delayCreateData is returned instead of an instance.
     /// </summary>
     PanelInstance CreatePanelInstanceInternal(PanelData panelData, Vector3 attachPosScale, GameObject attachObject, string attachParent, bool attach, out PanelDelayCreateData delayCreateData)
    {
        PanelConfig panelConfig = panelData.panelConfig;
        List<PanelInstance> panelInstanceList;
        // Created on first use so the single-instance lookup below always has a list.
        if (!m_PanelInstanceList.TryGetValue(panelConfig.panelID, out panelInstanceList))
        {
            panelInstanceList = new List<PanelInstance>();
            m_PanelInstanceList.Add(panelConfig.panelID, panelInstanceList);
        }
        PanelInstance previousPanel = null;
        if (panelConfig.singleInstance)
        {
            if (panelConfig.singleInstanceID <= 0)
            {
                if (panelInstanceList.Count > 0)
                {
                    // The last entry is the newest instance, since instances are appended in
                    // creation order.
                    previousPanel = panelInstanceList[panelInstanceList.Count - 1];
                }
            }
            else if (m_PanelSingleInstanceList.TryGetValue(panelConfig.singleInstanceID, out previousPanel))
            {
                // Removed from the slot now so the Add near the end of this method finds the key
                // free and the eviction below does not dequeue anything.
                if (!panelConfig.singleInstanceQueue)
                {
                    m_PanelSingleInstanceList.Remove(panelConfig.singleInstanceID);
                }
                else
                {
                    // Only the placement is recorded here; the caller fills closeTime, arguments
                    // and callback.
                    delayCreateData = new PanelDelayCreateData();
                    delayCreateData.panelData = panelData;
                    delayCreateData.attachPosScale = attachPosScale;
                    delayCreateData.attachObject = attachObject;
                    delayCreateData.attachParent = attachParent;
                    delayCreateData.attach = attach;
                    List<PanelDelayCreateData> createList;
                    if (!m_PanelSingleInstanceQueue.TryGetValue(panelConfig.singleInstanceID, out createList))
                    {
                        createList = new List<PanelDelayCreateData>();
                        m_PanelSingleInstanceQueue.Add(panelConfig.singleInstanceID, createList);
                    }
                    createList.Add(delayCreateData);
                    return null;
                }
            }
            // The previous panel gets its pre-destroy notice now but is only destroyed after the
            // new instance is registered.
            if (previousPanel != null)
            {
                previousPanel.BeforDetroy();
            }
        }
        // Reaching here means an instance is being built, so no queued request is reported back.
        delayCreateData = null;
        PanelAssetData assetData = panelData.panelAssetData;
        // create prefab
        GameObject panelObject = m_AssetService.CreateAssetInstance<GameObject>(assetData.panelAsset, null);
        // Instantiation failure returns null; the caller then still runs the create callback with
        // null.
        if (panelObject == null)
        {
            return null;
        }
        panelObject.name = panelConfig.panelID;
        // set prefab
        Transform transform = panelObject.transform;
        Vector3 position = transform.localPosition;
        // An explicit attachObject wins; otherwise a named parent is searched under the object
        // called "ngui_root".
        GameObject attachParentObject = attachObject;
        if (attachParentObject == null && !string.IsNullOrEmpty(attachParent))
        {
            GameObject guiRoot = GameObject.Find("ngui_root");
            Transform trans = guiRoot != null ? guiRoot.transform.FindChildByName(attachParent) : null;
            attachParentObject = trans != null ? trans.gameObject : null;
        }
        // Attaching needs both a found parent and attach set; any other case parents the panel to
        // the root from SetUIRoot.
        transform.parent = attachParentObject != null && attach ? attachParentObject.transform : m_PanelRoot.transform;
        // The offset's x and y add to the prefab's own local position and z is kept;
        // attachPosScale.z is used as a scale, not a depth.
        transform.localPosition = new Vector3(position.x + attachPosScale.x, position.y + attachPosScale.y, position.z);
        // Example: attachPosScale (20, -10, 0.5) moves the panel by 20 and -10 and scales it to
        // 0.5 on all axes; a z of 0 keeps scale 1.
        transform.localScale = attachPosScale.z > 0 ? new Vector3(attachPosScale.z, attachPosScale.z, attachPosScale.z) : Vector3.one;
        // A found parent that is not attached to still positions the panel: its position in UIRoot
        // space, or its local position without a UIRoot, is added, then the panel root's own
        // offset is subtracted.
        if (attachParentObject != null && !attach)
        {
            UIRoot root = attachParentObject.GetComponentInParent<UIRoot>();
            transform.localPosition += root != null ? root.transform.InverseTransformPoint(attachParentObject.transform.position) : attachParentObject.transform.localPosition;
            transform.localPosition -= m_PanelRoot.transform.localPosition;
            transform.localScale += attachParentObject.transform.lossyScale;
        }
        transform.localRotation = Quaternion.identity;
        // prepare data
        PanelInstance panelInstance = new PanelInstance(this, panelData, panelObject);
        // Added to the asset record before the previous panel is destroyed, so when both share a
        // prefab the count never drops to zero and a non-cached prefab is not released in between.
        assetData.panelInstanceList.Add(panelInstance);
        // Skipped when there is no previous panel or it is already in its close delay.
        DestroySingleInstanceInternal(previousPanel);
        panelInstanceList.Add(panelInstance);
        // Claims the shared slot, so the next request for this ID evicts or queues behind this
        // instance.
        if (panelConfig.singleInstance && panelConfig.singleInstanceID > 0)
        {
            m_PanelSingleInstanceList.Add(panelConfig.singleInstanceID, panelInstance);
        }
        return panelInstance;
    }
     /// <summary>
     /// Finishes a creation: installs event callbacks, starts the auto-close timer, then calls the
     /// create callback and the open callback, the latter two also reached with null on failure for
     /// the create callback only.
     /// </summary>
     void CreatePanelInstanceEnd(PanelInstance panelInstance, float closeTime, PanelCreateCallback panelCreateCallback)
    {
        // Config is only read when an instance exists, so a null instance never dereferences it.
        PanelConfig config = panelInstance != null ? panelInstance.GetPanelData().panelConfig : null;
        if (panelInstance != null)
        {
            // setup event callback after everything ready
            panelInstance.SetupCallback();
            // set delay destroy
            if (config.closeTime > 0.0f)
            {
                // Auto-close applies only when the config has a close time; a positive closeTime
                // argument overrides its length but cannot enable it.
                PanelDelayDestroyData delayData = new PanelDelayDestroyData();
                delayData.destroyPanelInstance = panelInstance;
                // Example: config close time 5, argument 2, Time.time 10 gives 12; with argument 0
                // it gives 15.
                delayData.destroyTime = closeTime > 0.0f ? Time.time + closeTime : Time.time + config.closeTime;
                // A new instance should have no entry, so an existing one is only logged and left
                // as it was.
                if (!m_PanelDelayDestroyList.ContainsKey(panelInstance))
                {
                    m_PanelDelayDestroyList.Add(panelInstance, delayData);
                }
                else
                {
                    Debug.LogErrorFormat("impossible, delay destroy data not removed, id:{0}", config.panelID);
                }
            }
        }
        if (panelCreateCallback != null)
        {
            panelCreateCallback(panelInstance);
        }
        // The open callback comes from the config's open callback ID: a null ID uses the default,
        // an empty ID uses none.
        if (panelInstance != null)
        {
            PanelOpenCallback openCallback = GetPanelCallback<PanelOpenCallback>(config.openCallbackID, m_PanelOpenCallbackList, m_PanelDefaultOpenCallback);
            if (openCallback != null)
            {
                openCallback(panelInstance);
            }
        }
    }
    /// <summary>
    /// Destroys the occupant of the highest single-instance ID at or above minID and returns
    /// whether one was found.
    /// </summary>
    public bool PopSingleInstance(int minID)
    {
        if (m_PanelSingleInstanceList.Count <= 0)
        {
            return false;
        }
        PanelInstance previous = null;
        // Raising minID to each match keeps only larger keys matching, so the final pick is the
        // largest key; example: keys 3, 5 and 8 with minID 4 picks 8, and minID 9 picks none.
        foreach (KeyValuePair<int, PanelInstance> data in m_PanelSingleInstanceList)
        {
            if (data.Key >= minID)
            {
                minID = data.Key;
                previous = data.Value;
            }
        }
        // An occupant already in its close delay is found but not closed again, yet true is still
        // returned.
        if (previous != null)
        {
            DestroySingleInstanceInternal(previous);
            return true;
        }
        return false;
    }
     /// <summary>
     /// Closes an evicted or popped single-instance panel unless it is already closing.
     /// </summary>
     void DestroySingleInstanceInternal(PanelInstance panelInstance)
    {
        if (panelInstance != null && !panelInstance.IsDelayDestroy())
        {
            // Drops the pending auto-close entry so Update cannot also try to close this panel.
            if (panelInstance.GetPanelData().panelConfig.closeTime > 0.0f)
            {
                m_PanelDelayDestroyList.Remove(panelInstance);
            }
            DestroyPanelInstance(panelInstance);
        }
    }
    /// <summary>
    /// Runs the close path: validates the instance, asks the close callback for a delay, frees the
    /// single-instance slot and starts the next queued request, then tears the panel down
    /// immediately or leaves it for Update if a delay was requested. Returns false only when
    /// validation fails.
    /// </summary>
    public bool DestroyPanelInstance(PanelInstance panelInstance)
    {
        PanelConfig config = panelInstance.GetPanelData().panelConfig;
        // A panel already counting down its close delay cannot be closed twice.
        if (panelInstance.IsDelayDestroy())
        {
            Debug.LogErrorFormat("instance is in delay destroy state, id{0}", config.panelID);
            return false;
        }
        // Set to null by Destroy, so closing after shutdown is rejected.
        if (m_PanelDataCache == null)
        {
            Debug.LogErrorFormat("panel data cache destroyed, id{0}", config.panelID);
            return false;
        }
        PanelData panelData = m_PanelDataCache.GetPanelData(config.panelID);
        // Rejects instances whose panel data was replaced or removed from the cache, such as after
        // a group clear and reparse.
        if (panelInstance.GetPanelData() != panelData)
        {
            Debug.LogErrorFormat("invalid panel data, id:{0}", config.panelID);
            return false;
        }
        // invoke close callback
        PanelCloseCallback closeCallback = GetPanelCallback<PanelCloseCallback>(config.closeCallbackID, m_PanelCloseCallbackList, m_PanelDefaultCloseCallback);
        // Membership is only checked when a close callback exists, so the callback is never handed
        // a panel this service no longer tracks.
        if (closeCallback != null)
        {
            List<PanelInstance> panelInstanceList;
            if (!m_PanelInstanceList.TryGetValue(config.panelID, out panelInstanceList))
            {
                Debug.LogErrorFormat("instance list not found, id:{0}", config.panelID);
                return false;
            }
            if (!panelInstanceList.Contains(panelInstance))
            {
                Debug.LogErrorFormat("instance not found in list, id:{0}", config.panelID);
                return false;
            }
            float delayDestroy = closeCallback(panelInstance);
            // A positive delay puts the panel in the delay state; zero or less means it is torn
            // down right away below.
            if (delayDestroy > 0.0f)
            {
                panelInstance.BeforDetroy();
                panelInstance.SetDelayDestroy(true);
                PanelDelayDestroyData delayData = new PanelDelayDestroyData();
                delayData.destroyPanelInstance = panelInstance;
                delayData.destroyTime = Time.time + delayDestroy;
                // Takes the place of the instance's auto-close entry when it has a close time.
                m_PanelDelayDestroyList[panelInstance] = delayData;
            }
        }
        // clear single instance
        if (config.singleInstance && config.singleInstanceID > 0)
        {
            // Frees the slot only if this instance still holds it; an evicted panel was already
            // removed from the slot when it was replaced.
            PanelInstance inst;
            if (m_PanelSingleInstanceList.TryGetValue(config.singleInstanceID, out inst) && panelInstance == inst)
            {
                m_PanelSingleInstanceList.Remove(config.singleInstanceID);
            }
            List<PanelDelayCreateData> createList;
            // The next queued request is created now, even if this panel is still in its close
            // delay, and receives its stored close time, arguments and callback.
            if (config.singleInstanceQueue && m_PanelSingleInstanceQueue.TryGetValue(config.singleInstanceID, out createList) && createList.Count > 0)
            {
                PanelDelayCreateData delayCreate = createList[0];
                createList.RemoveAt(0);
                CreatePanelInstance(delayCreate.panelData, delayCreate.attachPosScale, delayCreate.attachObject, delayCreate.attachParent, delayCreate.attach, delayCreate.closeTime, delayCreate.createCallback, delayCreate.createArgs);
            }
        }
        // Panels in the delay state stay alive; Update calls DestroyPanelInstanceInternal when
        // their time is up.
        if (!panelInstance.IsDelayDestroy())
        {
            DestroyPanelInstanceInternal(panelInstance);
        }
        return true;
    }
     /// <summary>
     /// Final teardown: unregisters the instance, destroys its object, releases a non-cached prefab
     /// and its items once no instance uses them, and notifies Lua.
     /// </summary>
     void DestroyPanelInstanceInternal(PanelInstance panelInstance)
    {
        PanelConfig config = panelInstance.GetPanelData().panelConfig;
        PanelAssetData assetData = panelInstance.GetPanelData().panelAssetData;
        // In the delay state Update already removed the entry before calling here; otherwise any
        // auto-close entry is dropped.
        if (!panelInstance.IsDelayDestroy() && config.closeTime > 0.0f)
        {
            m_PanelDelayDestroyList.Remove(panelInstance);
        }
        // clear from list
        List<PanelInstance> panelInstanceList;
        // Missing registrations are logged but teardown continues so the object is still
        // destroyed.
        if (!m_PanelInstanceList.TryGetValue(config.panelID, out panelInstanceList))
        {
            Debug.LogErrorFormat("instance list not found, id:{0}", config.panelID);
        }
        else if (!panelInstanceList.Remove(panelInstance))
        {
            Debug.LogErrorFormat("instance not found in list, id:{0}", config.panelID);
        }
        if (!assetData.panelInstanceList.Remove(panelInstance))
        {
            Debug.LogErrorFormat("instance not found in asset, id:{0}", config.panelID);
        }
        // destroy prefab
        panelInstance.ClearPanelItem();
        // Callbacks are removed before BeforDetroy and the object destroy so no event reaches the
        // panel during teardown.
        panelInstance.RemoveAllCallback();
        panelInstance.BeforDetroy();
        m_AssetService.DestroyAssetInstance(panelInstance.GetPanelObject());
        // destroy asset
        if (assetData.panelInstanceList.Count == 0 && !config.enableCache)
        {
            // Returning here skips the Lua notification for this panel.
            if (assetData.panelAsset == null)
            {
                Debug.LogErrorFormat("panel asset released, id:{0}", config.panelID);
                return;
            }
            // Cached prefabs stay loaded until their group is cleared; only non-cached ones are
            // released with their last instance.
            m_AssetService.RemoveAsset(assetData.panelGroupIndex, assetData.panelAsset);
            assetData.panelAsset = null;
            if (assetData.panelItemAsset != null)
            {
                for (int i = 0; i < assetData.panelItemAsset.Length; ++i)
                {
                    if (assetData.panelItemAsset[i] != null)
                    {
                        m_AssetService.RemoveAsset(assetData.panelGroupIndex, assetData.panelItemAsset[i]);
                        assetData.panelItemAsset[i] = null;
                    }
                }
            }
            // Releases the now unreferenced prefab and item resources from memory.
            Resources.UnloadUnusedAssets();
        }
        // Lua is told last, after the object is gone and the asset may have been released.
        LuaService.Get().DestroyPanelNotify(panelInstance);
    }
     
     /// <summary>
     /// One pending destruction: either an auto-close timer or the end of a close delay, depending
     /// on the instance's delay state.
     /// </summary>
     class PanelDelayDestroyData
    {
        public PanelInstance destroyPanelInstance;
        public float destroyTime;
    }
     /// <summary>
     /// A creation request waiting for a busy single-instance slot, holding everything needed to
     /// replay it later.
     /// </summary>
     class PanelDelayCreateData
    {
        public PanelData panelData;
        public Vector3 attachPosScale;
        public GameObject attachObject;
        public string attachParent;
        public bool attach;
        public float closeTime;
        public object[] createArgs;
        public PanelCreateCallback createCallback;
    }
     /// <summary>
     /// A loaded atlas, font or texture; atlas and font use extraObject, textures use extraTexture.
     /// </summary>
     class PanelExtraAssetData
    {
        public PanelWidgetType extraAssetType;
        public GameObject extraObject;
        public Texture2D extraTexture;
        public int panelGroupIndex;
    }
     /// <summary>
     /// Everything loaded for one group, which ClearPanelGroup walks to release it.
     /// </summary>
     class PanelGroupData
    {
        public List<PanelAssetData> panelAssetGroup = new List<PanelAssetData>();
        public Dictionary<string, PanelExtraAssetData> panelExtraAssetGroup = new Dictionary<string, PanelExtraAssetData>();
    }
     /// <summary>
     /// Guards only the lazy creation of the singleton in Get.
     /// </summary>
     static object s_SingletonLock = new object();

     
    /// <summary>
    /// Adds a handler to the multicast delegate for an event slot that must already exist in the
    /// panel's data; returns false when the panel or slot is unknown.
    /// </summary>
    public bool AddEventCallback(string panelID, string callbackID, PanelEventCallbackData.EventDelegate eventCallback)
    {
        PanelEventCallbackData eventData = GetEventCallbackData(panelID, callbackID);
        if (eventData == null)
        {
            return false;
        }
        eventData.eventCallback += eventCallback;
        return true;
    }
    /// <summary>
    /// Removes a handler from the same slot; removing one that was never added leaves the delegate
    /// as it was.
    /// </summary>
    public bool RemoveEventCallback(string panelID, string callbackID, PanelEventCallbackData.EventDelegate eventCallback)
    {
        PanelEventCallbackData eventData = GetEventCallbackData(panelID, callbackID);
        if (eventData == null)
        {
            return false;
        }
        eventData.eventCallback -= eventCallback;
        return true;
    }
    /// <summary>
    /// Looks up an event slot by panel ID and callback ID, logging and returning null if either is
    /// missing.
    /// </summary>
    PanelEventCallbackData GetEventCallbackData(string panelID, string callbackID)
    {
        PanelData panelData = m_PanelDataCache.GetPanelData(panelID);
        if (panelData == null)
        {
            Debug.LogErrorFormat("panel data not found, id:{0}", panelID);
            return null;
        }
        PanelEventCallbackData eventData;
        if (!panelData.eventCallbackList.TryGetValue(callbackID, out eventData))
        {
            Debug.LogErrorFormat("callback data not found, id:{0} callback:{1}", panelID, callbackID);
            return null;
        }
        return eventData;
    }
    /// <summary>
    /// A null or empty ID sets the default callback; a non-empty ID adds or replaces the named
    /// callback, or removes it when the callback is null.
    /// </summary>
    static void SetPanelCallback<T>(string callbackID, T panelCallback, Dictionary<string, T> panelCallbackList, ref T defaultCallback)
    {
        if (callbackID != null && callbackID.Length > 0)
        {
            if (panelCallbackList.ContainsKey(callbackID))
            {
                if (panelCallback != null)
                {
                    panelCallbackList[callbackID] = panelCallback;
                }
                else
                {
                    panelCallbackList.Remove(callbackID);
                }
            }
            else if (panelCallback != null)
            {
                panelCallbackList.Add(callbackID, panelCallback);
            }
        }
        else
        {
            defaultCallback = panelCallback;
        }
    }
    /// <summary>
    /// A null ID yields the default callback; a non-empty ID yields the registered one, or null
    /// with a log when none is registered; an empty ID yields null, so that config gets no
    /// callback.
    /// </summary>
    static T GetPanelCallback<T>(string callbackID, Dictionary<string, T> panelCallbackList, T defaultCallback)
    {
        T callback = default(T);
        if (callbackID == null)
        {
            if (defaultCallback != null)
            {
                callback = defaultCallback;
            }
        }
        else if (callbackID.Length > 0 && !panelCallbackList.TryGetValue(callbackID, out callback))
        {
            // this should only happened when app quit
            Debug.LogFormat("panel callback not found, id:{0}, should only happened when app quit", callbackID);
        }
        return callback;
    }
    /// <summary>
    /// Registers a named open callback, or the default one when the ID is null or empty.
    /// </summary>
    public void SetOpenCallback(string callbackID, PanelOpenCallback openCallback)
    {
        SetPanelCallback<PanelOpenCallback>(callbackID, openCallback, m_PanelOpenCallbackList, ref m_PanelDefaultOpenCallback);
    }
    /// <summary>
    /// Registers a named close callback, or the default one when the ID is null or empty; its
    /// return value sets the close delay.
    /// </summary>
    public void SetCloseCallback(string callbackID, PanelCloseCallback closeCallback)
    {
        SetPanelCallback<PanelCloseCallback>(callbackID, closeCallback, m_PanelCloseCallbackList, ref m_PanelDefaultCloseCallback);
    }
    
    public AssetService GetAssetService() { return m_AssetService; }

     /// <summary>
     /// Set once by Get and never cleared, so Destroy leaves the same instance to be initialized
     /// again.
     /// </summary>
     static PanelService s_Singleton;
     AssetService m_AssetService;
     /// <summary>
     /// Null until Initialize and again after Destroy.
     /// </summary>
     PanelDataCache m_PanelDataCache;
     /// <summary>
     /// Named open callbacks, chosen per panel by the config's open callback ID.
     /// </summary>
     Dictionary<string, PanelOpenCallback> m_PanelOpenCallbackList = new Dictionary<string, PanelOpenCallback>();
     PanelOpenCallback m_PanelDefaultOpenCallback = null;
     /// <summary>
     /// Named close callbacks, chosen per panel by the config's close callback ID.
     /// </summary>
     Dictionary<string, PanelCloseCallback> m_PanelCloseCallbackList = new Dictionary<string, PanelCloseCallback>();
     PanelCloseCallback m_PanelDefaultCloseCallback = null;

     GameObject m_PanelRoot;

     bool m_Inited;
     bool m_Disable;
     /// <summary>
     /// At most one pending destruction per instance, covering both auto-close timers and close
     /// delays.
     /// </summary>
     Dictionary<PanelInstance, PanelDelayDestroyData> m_PanelDelayDestroyList = new Dictionary<PanelInstance, PanelDelayDestroyData>();
     /// <summary>
     /// Live instances per panel ID in creation order; the last entry is the newest.
     /// </summary>
     Dictionary<string, List<PanelInstance>> m_PanelInstanceList = new Dictionary<string, List<PanelInstance>>();
     /// <summary>
     /// Current occupant of each positive single-instance ID, shared across all panels configured
     /// with that ID.
     /// </summary>
     Dictionary<int, PanelInstance> m_PanelSingleInstanceList = new Dictionary<int, PanelInstance>();
     /// <summary>
     /// Waiting creation requests per single-instance ID, served first in, first out as occupants
     /// close.
     /// </summary>
     Dictionary<int, List<PanelDelayCreateData>> m_PanelSingleInstanceQueue = new Dictionary<int, List<PanelDelayCreateData>>();
     /// <summary>
     /// Shared asset record per prefab path, so panels using one prefab load it once.
     /// </summary>
     Dictionary<string, PanelAssetData> m_PanelAssetList = new Dictionary<string, PanelAssetData>();
     /// <summary>
     /// Loaded extra assets by path, shared across groups; the first group to load a path owns it.
     /// </summary>
     Dictionary<string, PanelExtraAssetData> m_PanelExtraAssetList = new Dictionary<string, PanelExtraAssetData>();
     /// <summary>
     /// Per group, the panel and extra assets to release when the group is cleared.
     /// </summary>
     Dictionary<int, PanelGroupData> m_PanelGroupList = new Dictionary<int, PanelGroupData>();

     /// <summary>
     /// Scratch list reused each Update to hold due entries, emptied before Update returns.
     /// </summary>
     List<PanelDelayDestroyData> m_DestroyPanelList = new List<PanelDelayDestroyData>();
}
