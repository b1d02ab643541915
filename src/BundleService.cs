/*
 * Keeps a table of the asset bundles named in the current patch data and loads assets from them,
 * holding loaded bundles on behalf of numbered groups. Initialize reads the app name plus the
 * downloaded and streaming patch JSON, keeps the newer of the two, sends its version to Lua and
 * passes it to SetPatchData. LoadAsset maps a path and group to a bundle, loads it and its
 * dependencies from file and records which groups hold it. UnloadAssetGroup drops a group's hold
 * and unloads bundles no group holds. SetPatchData only accepts data after ClearPatchData has
 * emptied the tables.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BundleService
{
    /// <summary>
    /// One entry per bundle name, shared by the bundle itself and by every bundle listing it as a
    /// dependency; assetBundle stays null while the bundle is unloaded or uncached.
    /// </summary>
    class AssetBundleData
    {
        public AssetBundle assetBundle;

        public string assetBundleName;
        public string assetBundlePath; // 资源包路径
        public string assetBundleVer;

        public AssetBundleData[] dependList; // 依赖包列表
        /// <summary>
        /// Group indices holding this bundle; UnloadAssetGroup unloads it once the list empties.
        /// </summary>
        public List<int> refGroupList = new List<int>();
    }
    class AssetBundleActiveGroup
    {
        public int groupIndex;
        /// <summary>
        /// Bundles held by this group, including loaded dependencies added along with them.
        /// </summary>
        public List<AssetBundleData> assetBundleList = new List<AssetBundleData>();
    }

    /// <summary>
    /// Payload for the Lua "patch_version" event that Initialize sends.
    /// </summary>
    public class PatchVersionData
    {
        public string eventID;
        public string patchVersion;
    }

    string m_AppName; // 应用名

    // bundle data
    Dictionary<string, AssetBundleData> m_AssetBundleList = new Dictionary<string, AssetBundleData>();
    // group data
    Dictionary<int, AssetBundleActiveGroup> m_AssetBundleGroup = new Dictionary<int, AssetBundleActiveGroup>();

    public BundleService()
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    public IEnumerator Initialize()
    {
        BundleConst.StaticInit();

        string appName = null;
        string initFilePath = BundleConst.GetBundleInitFilePath();
        // App name lookup order: the init file first, then the streaming copy, which is read with
        // File on a local path or fetched with WWW when BundleConst reports a web-style streaming
        // path.
        if (File.Exists(initFilePath))
        { 
            appName = File.ReadAllText(initFilePath);
        }
        else
        {
            initFilePath = BundleConst.GetBundleStreamingInitFilePath();
            if (!BundleConst.IsWebStreamingPath())
            {
                if (File.Exists(initFilePath))
                {
                    appName = File.ReadAllText(initFilePath);
                }
            }
            else
            { 
                using (WWW www = new WWW(initFilePath))
                {
                    yield return www;
                    if (www.error != null || !www.isDone)
                    {
                        Debug.LogErrorFormat("FATAL, {0}", www.error != null ? www.error : "not done");
                        // yield break ends the coroutine with m_AppName unset and no patch data
                        // applied.
                        yield break;
                    }

                    appName = www.text;
                }
            }
        }

        if (appName == null)
        {
            Debug.LogError("FATAL, init app name not found");
            yield break;
        }
        m_AppName = appName;

        // get patch data
        string patchDataStr = null;
        BundlePatchData downloadedPatchData = null;
        string patchPath = BundleConst.GetBundlePatchPath(appName);
        // A previously downloaded patch, if one was saved; a parse failure ends initialization.
        if (File.Exists(patchPath))
        {
            patchDataStr = File.ReadAllText(patchPath);
            if (patchDataStr != null)
            {
                try
                {
                    downloadedPatchData = JsonUtility.FromJson<BundlePatchData>(patchDataStr);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    yield break;
                }
            }
        }

        BundlePatchData streamingPatchData = null;
        patchPath = BundleConst.GetBundleStreamingPatchPath(appName);
        // When the streaming file is absent on a local path, patchDataStr still holds the
        // downloaded text read above; the fatal branch below runs only when neither was read.
        if(!BundleConst.IsWebStreamingPath())
        {
            if (File.Exists(patchPath))
            {
                patchDataStr = File.ReadAllText(patchPath);
            }
        }
        else
        { 
            using (WWW www = new WWW(patchPath))
            {
                yield return www;
                if (www.error != null || !www.isDone)
                {
                    Debug.LogErrorFormat("FATAL, {0}", www.error != null ? www.error : "not done");
                    yield break;
                }

                patchDataStr = www.text;
            }
        }

        if (patchDataStr == null)
        {
            Debug.LogError("FATAL, patch data not found");
            yield break;
        }

        try
        {
            streamingPatchData = JsonUtility.FromJson<BundlePatchData>(patchDataStr);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            yield break;
        }

        BundlePatchData patchData = null;
        // The numerically higher patchVer wins and a tie keeps the downloaded data: downloaded
        // "12" with streaming "15" picks streaming, while "15" with "15" keeps downloaded.
        if (downloadedPatchData != null)
        {
            if(streamingPatchData != null 
                && long.Parse(downloadedPatchData.patchVer) < long.Parse(streamingPatchData.patchVer))
            {
                patchData = streamingPatchData;
            }
            else
            {
                patchData = downloadedPatchData;
            }
        }
        else
        {
            patchData = streamingPatchData;
        }

        //Lua Event可以使用这个订阅
        PatchVersionData data = new PatchVersionData();

        data.eventID = "patch_version";
        data.patchVersion = patchData.patchVer;
        // Lua is told the chosen version before the bundle table is built.
        LuaService.Get().ChannelEvent(data);

        SetPatchData(patchData);
        LogUtil.Log2File("Initialize:patchVer=" + patchData.patchVer);
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void Destroy()
    {
        // check bundle data
        foreach (KeyValuePair<int, AssetBundleActiveGroup> p in m_AssetBundleGroup)
        {
            // Groups still holding bundles are unloaded; any group other than 0 found here is
            // logged as fatal.
            if (p.Value.assetBundleList.Count > 0)
            {
                UnloadAssetGroup(p.Value.groupIndex);
                if (p.Key != 0)
                {
                    Debug.LogErrorFormat("FATAL, group not cleared properly, {0}", p.Key);
                }
            }
        }

        // check left bundle
        foreach (KeyValuePair<string, AssetBundleData> p in m_AssetBundleList)
        {
            // Any bundle still loaded is unloaded with its assets and logged as fatal.
            if (p.Value.assetBundle != null)
            {
                p.Value.assetBundle.Unload(true);
                p.Value.assetBundle = null;
                Debug.LogErrorFormat("FATAL, asset bundle not removed properly, {0}", p.Key);
            }
        }
    }

    // add temp data to list
    private AssetBundleData AddAssetBundleData(string assetBundleName)
    {
        // Get-or-create by name, so a bundle named as a dependency before its own entry is
        // processed still ends up as one shared object.
        AssetBundleData data;
        if (!m_AssetBundleList.TryGetValue(assetBundleName, out data))
        {
            data = new AssetBundleData();
            data.assetBundleName = assetBundleName;
            m_AssetBundleList.Add(data.assetBundleName, data);
        }
        return data;
    }

    // take ref to group
    private void AddActiveGroup(AssetBundleData assetBundleData, int groupIndex)
    {
        AssetBundleActiveGroup group;
        if (!m_AssetBundleGroup.TryGetValue(groupIndex, out group))
        {
            group = new AssetBundleActiveGroup();
            group.groupIndex = groupIndex;
            m_AssetBundleGroup.Add(groupIndex, group);
        }
        // Added without a duplicate check; LoadAsset checks refGroupList before calling this for
        // an already loaded bundle.
        group.assetBundleList.Add(assetBundleData);
        assetBundleData.refGroupList.Add(groupIndex);

        if (assetBundleData.dependList == null)
        {
            return;
        }
        for (int iDepend = 0; iDepend < assetBundleData.dependList.Length; ++iDepend)
        {
            AssetBundleData dependData = assetBundleData.dependList[iDepend];
            // Only loaded dependencies this group does not yet hold are added, so each appears in
            // a group at most once.
            if (dependData.assetBundle != null && !dependData.refGroupList.Contains(groupIndex))
            {
                group.assetBundleList.Add(dependData);
                dependData.refGroupList.Add(groupIndex);
            }
        }
    }


    public void SetPatchData(BundlePatchData patchData)
    {
        // New data is refused while any bundle or group is tracked; PatchStart calls
        // ClearPatchData before DownloadComplete calls this.
        if (m_AssetBundleList.Count > 0 || m_AssetBundleGroup.Count > 0)
        {
            Debug.LogError("patch data not cleared, NOT allowed to assign again");
            return;
        }

        // add normal bundle path
        foreach (BundleFileData fileData in patchData.bundleList)
        {
            AssetBundleData bundleData = AddAssetBundleData(fileData.bundleName);

            // file path
            bundleData.assetBundlePath = BundleConst.GetBundlePath(fileData, patchData.patchAppName);
            // The downloaded file is preferred; without it the streaming copy is used.
            if (!File.Exists(bundleData.assetBundlePath))
            {
                bundleData.assetBundlePath = BundleConst.GetBundleStreamingPath(fileData, patchData.patchAppName);
            }

            bundleData.assetBundleVer = fileData.bundleVer;

            string[] dependList = fileData.dependList;
            if (dependList.Length > 0)
            {
                bundleData.dependList = new AssetBundleData[dependList.Length];
                for (int iDepend = 0; iDepend < dependList.Length; ++iDepend)
                {
                    // Dependency entries are created here by name and get their path and version
                    // when their own listing is processed.
                    bundleData.dependList[iDepend] = AddAssetBundleData(dependList[iDepend]);
                }
            }
        }
    }

    /// <summary>
    /// 清除更新数据
    /// </summary>
    public void ClearPatchData()
    {
        foreach (KeyValuePair<string, AssetBundleData> p in m_AssetBundleList)
        {
            if (p.Value.assetBundle != null)
            {
                // Unload(false) drops the bundle but keeps assets already loaded from it alive.
                p.Value.assetBundle.Unload(false);
                Debug.LogFormat("unload asset bundle, {0}", p.Value.assetBundleName);
            }
        }

        m_AssetBundleList.Clear();
        // With both tables empty, SetPatchData will accept new data.
        m_AssetBundleGroup.Clear();
    }

    /// <summary>
    /// 移除更新数据
    /// </summary>
    /// <param name="patch">配置名、移除配置下所有bundle</param>
    public void RemovePatchData(string patch)
    {
        // Only the entry whose key equals patch is unloaded and removed; group lists are left as
        // they are.
        if (patch == null)
        {
            return;
        }
        foreach (KeyValuePair<string, AssetBundleData> p in m_AssetBundleList)
        {
            if (p.Key != null && p.Key.Equals(patch) && p.Value != null && p.Value.assetBundle != null)
            { 
                p.Value.assetBundle.Unload(false);
                Debug.LogFormat("unload asset bundle, {0}", p.Value.assetBundleName);
            }
        }

        m_AssetBundleList.Remove(patch);
    }

    // get current all file version
    public Dictionary<string, string> GetPatchFileVerList()
    {
        // A fresh copy, so later changes to the table do not alter a map BundlePatcher holds; a
        // name known only as a dependency maps to a null version.
        Dictionary<string, string> fileVerList = new Dictionary<string, string>();
        foreach (KeyValuePair<string, AssetBundleData> p in m_AssetBundleList)
        {
            fileVerList.Add(p.Key, p.Value.assetBundleVer);
        }
        return fileVerList;
    }


    /// <summary>
    /// 加载资源
    /// </summary>
    /// <typeparam name="T">资源类型</typeparam>
    /// <param name="path">相对于UIPatch的路径</param>
    /// <param name="groupIndex">资源分组，0表示通用资源，无需分组管理，-1表示一次性资源，不缓存bundle</param>
    /// <returns>资源对象，返回null表示资源未找到</returns>
    public T LoadAsset<T>(string path, int groupIndex = 0, bool noCache = false, bool loadAll = false) where T:UnityEngine.Object
    {
        string bundleName;
        int checkIndex;
        // Group 0 without noCache always uses the "common" bundle with the full path as asset
        // name; any other group, or noCache, turns "/" into "_" and lowercases. Group -1 forces
        // noCache.
        if(groupIndex != 0 || noCache)
        {
            if(groupIndex == -1)
            { 
                noCache = true;
            }
            bundleName = path.Replace('/', '_');
            bundleName = bundleName.ToLower();
            // check sub name
            checkIndex = path.LastIndexOf('/');
        }
        else
        {
            bundleName = "common";
            checkIndex = -1;
        }

        AssetBundleData bundleData;
        // Falls back to the folder part: for "ui/login/panel" the name "ui_login_panel" is tried
        // first, then checkIndex 8 gives "ui_login", and the asset is looked up as "panel".
        if (!m_AssetBundleList.TryGetValue(bundleName, out bundleData) && checkIndex > 0)
        {
            // check part of path
            bundleName = bundleName.Substring(0, checkIndex);
            m_AssetBundleList.TryGetValue(bundleName, out bundleData);
        }
        if(bundleData == null)
        {
            return null;
        }

        AssetBundle assetBundle = bundleData.assetBundle;
		LogUtil.Log2File("LoadAsset:path=" + path  + ",assetBundlePath=" + bundleData.assetBundlePath);
        if (assetBundle == null)
        {
            // load new
            assetBundle = AssetBundle.LoadFromFile(bundleData.assetBundlePath);
            if (assetBundle == null)
            {
                Debug.LogErrorFormat("asset bundle fail to load, {0}", bundleData.assetBundlePath);
                return null;
            }

            // An uncached bundle is never stored in bundleData, which the unload check at the end
            // relies on.
            if (!noCache)
            {
                // init first
                bundleData.assetBundle = assetBundle;
            }

            // load dependencies, which an uncached bundle needs as well
            if (bundleData.dependList != null)
            {
                // Each missing dependency is loaded into its shared entry and stays loaded after
                // this call; one that fails is logged and loading goes on.
                for (int iDepend = 0; iDepend < bundleData.dependList.Length; ++iDepend)
                {
                    AssetBundleData dependData = bundleData.dependList[iDepend];
                    if (dependData.assetBundle == null)
                    {
                        dependData.assetBundle = AssetBundle.LoadFromFile(dependData.assetBundlePath);
                        if (dependData.assetBundle == null)
                        {
                            Debug.LogErrorFormat("dependency fail to load, {0}", dependData.assetBundlePath);
                        }
                    }
                }
            }

            if (!noCache)
            {
                //make group belongs to it which can't be unloaded
                AddActiveGroup(bundleData, groupIndex);
            }
            if (loadAll)
            {
                // With loadAll the result stays null: every asset is loaded and none is returned.
                assetBundle.LoadAllAssets();
            }
        }
        else
        {
            // Already loaded: the requesting group takes a hold on it if it has none yet.
            if(!noCache && !bundleData.refGroupList.Contains(groupIndex))
            {
                AddActiveGroup(bundleData, groupIndex);
            }
        }
		T result = null;
		if(!loadAll)
        {
            if (checkIndex >= 0)
            {
                // remove folder
                path = path.Substring(checkIndex + 1);
            }
            result = assetBundle.LoadAsset<T>(path);
        }

        // have cache? dispose
        if (bundleData.assetBundle == null)
        {
            assetBundle.Unload(false);
        }
        return result;
    }

    // dispose dependency bundle and check if can dispose group data
    public void UnloadAssetGroup(int groupIndex)
    {
        AssetBundleActiveGroup group;
        if (!m_AssetBundleGroup.TryGetValue(groupIndex, out group))
        {
            return;
        }

        // check bundle usage
        for (int iData = 0; iData < group.assetBundleList.Count; ++iData)
        {
            AssetBundleData data = group.assetBundleList[iData];
            // Each bundle's hold by this group is released, and a bundle no group holds is
            // unloaded with its assets; the group itself stays in the table with an empty list.
            if (!data.refGroupList.Remove(groupIndex))
            {
                Debug.LogErrorFormat("FATAL, group not found in ref list, {0}", groupIndex);
            }
            // A bundle already unloaded by RemovePatchData has none left to unload.
            if (data.refGroupList.Count <= 0 && data.assetBundle != null)
            {
                data.assetBundle.Unload(true);
                data.assetBundle = null;
            }
        }
        group.assetBundleList.Clear();
    }

    public string GetAppName()
    {
        // Null until Initialize has read the app name.
        return m_AppName;
    }
}
