/*
 * Patches asset bundles: fetches a JSON patch description, compares each bundle's version with the
 * map BundleService holds, and downloads changed bundles at most two at a time. Each file is
 * written under the patch app's bundle folder and must match its listed MD5 and size. When all
 * requests finish, the new patch data is applied to BundleService and saved, and files dropped
 * from the old map are deleted. Then either the caller gets progress 1 or AppMain is recreated.
 * All state sits in the singleton's fields, so Initialize must run before DownloadPatch, and
 * PatchStop resets it for a fresh start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System;
using XLua;

[LuaCallCSharp]
public class BundlePatcher
{
    /// <summary>
    /// 下载进度回调
    /// </summary>
    /// <param name="progress">下载进度，0~1</param>
    /// <param name="totalSize">总大小，以byte计算</param>
    /// <param name="error">下载错误，为空表示成功</param>
    public delegate void DownloadDelegate(float progress, double totalSize, string error, BundleFileData fileData);

    // singleton
    private static BundlePatcher s_Singleton;
    private static object s_SingletonLock = new System.Object();
    /// <summary>
    /// Double-checked lock: the unlocked test skips locking once the instance exists, and the test
    /// inside the lock stops two threads from each creating one.
    /// </summary>
    public static BundlePatcher Get()
    {
        if (s_Singleton != null)
            return s_Singleton;

        lock (s_SingletonLock)
        {
            if (s_Singleton == null)
            {
                s_Singleton = new BundlePatcher();
            }
        }
        return s_Singleton;
    }

    // class data
    private TaskCoroutine m_DownloadPatchTask;
    /// <summary>
    /// Stored by PatchStart and called by every bundle request and by DownloadComplete; PatchStop
    /// clears it.
    /// </summary>
    private DownloadDelegate m_BundleDownloadDelegate;
    /// <summary>
    /// Bundles queued for the running patch; while it is non-empty, a new DownloadPatch is refused.
    /// </summary>
    private List<BundleDownloadData> m_BundleDownloadList = new List<BundleDownloadData>();
    private int m_BundleDownloadNext;
    /// <summary>
    /// Requests in flight, keyed by bundle. After an error the values become null but the keys
    /// stay, so PatchResume knows which bundles to request again.
    /// </summary>
    private Dictionary<BundleDownloadData, TaskCoroutine> m_BundleRequestList = new Dictionary<BundleDownloadData, TaskCoroutine>();
    /// <summary>
    /// Set by the first failed bundle; from then on progress callbacks are ignored and
    /// DownloadPatch resumes instead of starting over.
    /// </summary>
    private bool m_DownloadError;
    /// <summary>
    /// Set once any bundle is queued. DownloadComplete recreates AppMain when it is set and leaves
    /// it set afterwards.
    /// </summary>
    private bool m_AppRestart;
    private double m_TotalSize;
    private BundlePatchData m_NewPatchData;
    /// <summary>
    /// Name-to-version map as it stood before the patch; DownloadComplete deletes files whose names
    /// are missing from the new map.
    /// </summary>
    private Dictionary<string, string> m_OldFileVerList;

    // class system
    private BundleService m_BundleService;
    private TaskService m_TaskService;
    private AppMain m_AppMainTarget;
    /// <summary>
    /// Set when the patch-data callback has finished, so DownloadPatch can tell whether it already
    /// ran inside CreateTask.
    /// </summary>
    private bool m_PatchDownloaded;

    /// <summary>
    /// DownloadPatch needs m_TaskService and PatchStart needs m_BundleService, so this must run
    /// first; it always returns true.
    /// </summary>
    public bool Initialize(BundleService bundleService, TaskService taskService, AppMain appMain)
    {
        m_BundleService = bundleService;
        m_TaskService = taskService;
        m_AppMainTarget = appMain;

        return true;
    }

    /// <summary>
    /// 下载更新数据
    /// </summary>
    /// <param name="url">服务器更新数据地址</param>
    /// <param name="downloadDelegate">下载进度回调</param>
    public void DownloadPatch(string url, DownloadDelegate downloadDelegate)
    {
        LogUtil.Log2File("DownloadPatch start");
        m_PatchDownloaded = false;
        // With m_AppRestart set and no error, as DownloadComplete leaves it after recreating
        // AppMain, the call reports progress 1 without a fetch and clears the flag.
        if (m_AppRestart && !m_DownloadError)
        {
            Debug.Log("patch: app restart");
            m_AppRestart = false;
            downloadDelegate(1, 0, null, null);
            return;
        }

        // After a failed bundle, any new call resumes the stored requests; the url and delegate
        // given here go unused, and progress goes to the delegate PatchStart stored.
        if (m_DownloadError)
        {
            PatchResume();
            return;
        }

        // A fetch or download is already running; the new caller gets an error and the running one
        // goes on.
        if (m_BundleDownloadList.Count > 0 || m_DownloadPatchTask != null)
        {
            downloadDelegate(0, 0, "patch started", null);
            return;
        }

        TaskHttpRequest.ProgressDelegate progressDelegate = delegate (WWW www, string error)
        {
            // Called repeatedly while the request runs; only the final call, done or failed, goes
            // further.
            if (!www.isDone && error == null)
            {
                return;
            }
            
            m_PatchDownloaded = true;
            m_DownloadPatchTask = null;

            if (error != null)
            {
                string locationStr = null;
                // A failed response with a non-empty Location header is treated as a redirect and
                // the fetch restarts at that URL; m_DownloadPatchTask was nulled above, so the
                // running guard lets it through.
                if (www.responseHeaders.TryGetValue("Location", out locationStr))
                {
                    if(!string.IsNullOrEmpty(locationStr)){
                        DownloadPatch(locationStr, downloadDelegate);
                        return;
                    }
                }
                    
                downloadDelegate(0, 0, "download patch data failure: " + error, null);
            }
            else
            {
                BundlePatchData patchData = JsonUtility.FromJson<BundlePatchData>(www.text);
                // patchAppName must be one plain path component, as IsFolderName checks, and at
                // least one bundle must be listed.
                if (string.IsNullOrEmpty(patchData.patchAppName) || !IsFolderName(patchData.patchAppName) || patchData.bundleList.Length <= 0)
                {
                    downloadDelegate(0, 0, "patch data invalid", null);
                    return;
                }

                PatchStart(patchData, downloadDelegate);
            }
        };
        m_DownloadPatchTask = m_TaskService.CreateTask(new TaskHttpRequest(url, progressDelegate), null, true);
        // If the request finished inside CreateTask, the callback already nulled the field but the
        // assignment above stored the finished task again; clearing it keeps later calls from
        // being refused.
        if (m_PatchDownloaded)
        {
            m_DownloadPatchTask = null;
        }
    }

    /// <summary>
    /// 开始下载
    /// </summary>
    /// <param name="patchData">更新数据</param>
    /// <param name="downloadDelegate">下载进度回调</param>
    private void PatchStart(BundlePatchData patchData, DownloadDelegate downloadDelegate)
    {
        LogUtil.Log2File("PatchStart start");
        if (m_DownloadError)
        {
            downloadDelegate(0, 0, "error occurred, can only resume", null);
            return;
        }

        if (m_BundleDownloadList.Count > 0 ||
            m_DownloadPatchTask != null)
        {
            downloadDelegate(0, 0, "patch started", null);
            return;
        }

        if (patchData.bundleList == null ||
            patchData.bundleList.Length <= 0)
        {
            downloadDelegate(0, 0, "no bundle data", null);
            return;
        }

        string bundleFolder = BundleConst.GetBundleFolder(patchData.patchAppName);
        // Every bundle path must resolve inside the app's bundle folder; a single one outside it
        // rejects the whole patch before anything is queued.
        for (int i = 0; i < patchData.bundleList.Length; ++i)
        {
            if (!IsPathInFolder(BundleConst.GetBundlePath(patchData.bundleList[i], patchData.patchAppName), bundleFolder))
            {
                downloadDelegate(0, 0, "patch data invalid", null);
                return;
            }
        }

        Dictionary<string, string> patchFileVerList = m_BundleService.GetPatchFileVerList();
        // collect no match bundle
        long totalSize = 0;

        // Stays true only while every listed bundle is known with an unchanged version; a new name
        // or a changed version clears it, even if the file on disk matches.
        bool jumpUpdate = true;
        for (int i = 0; i < patchData.bundleList.Length; ++i)
        {
            BundleFileData bundleFileData = patchData.bundleList[i];
            string bundleUrl = BundleConst.GetBundleUrl(bundleFileData, patchData.patchUrl);
            for (int iBundle = 0; iBundle < m_BundleDownloadList.Count; ++iBundle)
            {
                if (m_BundleDownloadList[iBundle].bundleUrl == bundleUrl)
                {
                    bundleUrl = null;
                    break;
                }
            }
            if (bundleUrl == null)
            {
                continue;
            }

            string bundlePath = BundleConst.GetBundlePath(bundleFileData, patchData.patchAppName);
            string filePatchVer = null;
            if (patchFileVerList.TryGetValue(bundleFileData.bundleName, out filePatchVer))
            {
                LogUtil.Log2File("PatchStart:ver=" + filePatchVer + ",bundleVer=" + bundleFileData.bundleVer + ",bundlePath=" + bundlePath);
                if (filePatchVer == bundleFileData.bundleVer) { continue; }

                jumpUpdate = false;
                // The version differs, but a file on disk with the listed MD5 and size is not
                // downloaded again. A name missing from the map is always queued, without this
                // check.
                if (File.Exists(bundlePath))
                {
                    LogUtil.Log2File(bundlePath + "exists, bundleMD5=" + bundleFileData.bundleMD5 + ",bundleSize=" + bundleFileData.bundleSize);
                    if (IsFileSame(bundlePath, bundleFileData.bundleMD5, bundleFileData.bundleSize))
                    {
                        LogUtil.Log2File(bundlePath + "is same");
                        continue;
                    }
                }
            }
            else
            {
                LogUtil.Log2File(bundleFileData.bundleName + "is not same");
                jumpUpdate = false;
            }

            BundleDownloadData downloadData = new BundleDownloadData
            {
                bundleFileData = bundleFileData,
                bundleUrl = bundleUrl,
                bundlePath = bundlePath,
                progressValue = 0f,
                progressRatio = 0f,
            };
            m_BundleDownloadList.Add(downloadData);
			totalSize += bundleFileData.bundleSize;
            // Any queued bundle makes DownloadComplete recreate AppMain instead of only reporting
            // completion.
            if (!m_AppRestart)
            {
                m_AppRestart = true;
            }
        }
		m_TotalSize = totalSize;

        // Nothing queued and no version changed: report completion and leave BundleService
        // untouched.
        if (m_BundleDownloadList.Count <= 0 && jumpUpdate)
        {
            downloadDelegate(1, m_TotalSize, null, null);
            return;
        }

        m_BundleDownloadDelegate = downloadDelegate;
        m_NewPatchData = patchData;
        m_OldFileVerList = patchFileVerList;
        // Empties BundleService's tables so that SetPatchData, called in DownloadComplete, accepts
        // the new data.
        m_BundleService.ClearPatchData();
        
        // Versions changed but every file was already on disk: the new data is applied at once
        // with m_AppRestart false, so DownloadComplete only reports progress 1.
        if(m_BundleDownloadList.Count <= 0)
        {
            DownloadComplete();
            return;
        }

        for (int i = 0; i < m_BundleDownloadList.Count; ++i)
        {
            // Each bundle's share of the total bytes, which weights its progress; sizes 300 and
            // 100 give ratios 0.75 and 0.25.
            m_BundleDownloadList[i].progressRatio = (float)m_BundleDownloadList[i].bundleFileData.bundleSize / totalSize;
        }

        DownloadBundleNext();
    }

    /// <summary>
    /// 停止下载更新
    /// </summary>
    public void PatchStop()
    {
        // While patch data is still being fetched nothing is queued yet, so stopping that request
        // is enough and the other state is left as it is.
        if (m_DownloadPatchTask != null)
        {
            m_DownloadPatchTask.Stop();
            m_DownloadPatchTask = null;
            return;
        }
        else
        { 
            if (m_BundleRequestList.Count > 0)
            {
                foreach (var request in m_BundleRequestList)
                {
                    if (request.Value != null)
                    {
                        request.Value.Stop();
                    }
                }
                m_BundleRequestList.Clear();
            }
        }

		// Reset so the next DownloadPatch starts fresh; m_AppRestart is cleared too, and
		// DownloadComplete sets it again when it has to outlast this reset.
		m_BundleDownloadList.Clear();
        m_BundleDownloadDelegate = null;
        m_BundleDownloadNext = 0;
        m_DownloadError = false;
        m_AppRestart = false;
    }

    /// <summary>
    /// 继续下载
    /// </summary>
    private void PatchResume()
    {
        if (m_BundleDownloadList.Count <= 0)
        {
            Debug.LogError("patch not started");
            return;
        }

        if (!m_DownloadError)
        {
            m_BundleDownloadDelegate(0, 0, "cannot resume if no error occurred", null);
            return;
        }


        m_DownloadError = false;

        // Keys are copied and the map cleared first because DownloadBundleRequest adds each bundle
        // back with its new task.
        List<BundleDownloadData> requestList = new List<BundleDownloadData>(m_BundleRequestList.Keys);
        m_BundleRequestList.Clear();
        for (int i = 0; i < requestList.Count; ++i)
        {
            DownloadBundleRequest(requestList[i]);
        }

        DownloadBundleNext();
    }

    /// <summary>
    /// 下载需要的资源包
    /// </summary>
    private void DownloadBundleNext()
    {
        // At most two requests run at once, and the recursive call fills the second slot: with
        // none running and five queued, bundles 0 and 1 start and the third call returns.
        if(m_BundleRequestList.Count >= 2 
            || m_BundleDownloadNext >= m_BundleDownloadList.Count)
        {
            return;
        }

        BundleDownloadData downloadData = m_BundleDownloadList[m_BundleDownloadNext];
        ++m_BundleDownloadNext;
        DownloadBundleRequest(downloadData);
        DownloadBundleNext();
    }

    private void DownloadBundleRequest(BundleDownloadData downloadData)
    {
        TaskHttpRequest.ProgressDelegate progressDelegate = delegate (WWW www, string error)
        { 
            // After any failure every callback is ignored until PatchResume clears the flag.
            if(m_DownloadError)
            {
                return;
            }
            if (error != null || www.isDone)
            {
                if (error == null)
                {
                    if (!m_BundleRequestList.Remove(downloadData))
                    {
                        Debug.LogErrorFormat("bundle request NOT in list, {0}", downloadData.bundleUrl);
                    }

                    // is valid assetbundle file?
                    if (www.assetBundle == null)
                    {
                        error = "file is not asset bundle, " + downloadData.bundleUrl;
                    }
                    else
                    {
                        // try write file
                        try
                        {
                            string folder = BundleConst.GetBundleFolder(m_NewPatchData.patchAppName);
                            if(!Directory.Exists(folder))
                            {
                                Directory.CreateDirectory(folder);
                            }
                            using (FileStream fs = new FileStream(downloadData.bundlePath, FileMode.Create, FileAccess.Write))
                            {
                                fs.Write(www.bytes, 0, www.bytes.Length);
                            }

                            // The written file is read back and hashed, so a short or altered
                            // write fails here.
                            if(!IsFileSame(downloadData.bundlePath, downloadData.bundleFileData.bundleMD5, downloadData.bundleFileData.bundleSize))
                            {
                                 error = "validation failure, ";
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e.ToString());
                            error = "write file failure, ";
                        }

                        www.assetBundle.Unload(true);
                        if (error != null)
                        {
                            error += downloadData.bundlePath;
                        }
                    }
                }
                
                // A Location header turns the failure into a new request at that URL for the entry
                // with the same bundlePath; without one, the whole patch stops.
                if (error != null && !m_DownloadError)
                {
                    string locationStr = null;
                    if (www.responseHeaders.TryGetValue("Location", out locationStr))
                    {
                        for(int i = 0; i < m_BundleDownloadList.Count; ++i){
                            if (m_BundleDownloadList[i].bundlePath.Equals(downloadData.bundlePath))
                            {
                                m_BundleDownloadList[i].bundleUrl = locationStr;
                                DownloadBundleRequest(m_BundleDownloadList[i]);
                                return;
                            }
                        }
                    }
                    // Marks the patch failed, nulls this slot and stops the other requests,
                    // keeping every key for PatchResume.
                    m_DownloadError = true;
                    m_BundleRequestList[downloadData] = null;

                    List<BundleDownloadData> bundleRequest = new List<BundleDownloadData>(m_BundleRequestList.Keys);
                    for (int i = 0; i < bundleRequest.Count; ++i)
                    {
                        BundleDownloadData data = bundleRequest[i];
                        if (data != downloadData)
                        {
                            m_BundleRequestList[data].Stop();
                        }
                        m_BundleRequestList[data] = null;
                    }

                    Debug.Log("patch error: " + error + " url:" + www.url);
                }
            }

            // update progress
            downloadData.progressValue = www.progress;
            // Overall progress is the byte-weighted sum over all bundles: ratios 0.75 and 0.25
            // with progress 1 and 0.4 give 0.75 + 0.1 = 0.85.
            float progressTotal = 0;
            for (int i = 0; i < m_BundleDownloadList.Count; ++i)
            {
                BundleDownloadData data = m_BundleDownloadList[i];
                progressTotal += data.progressValue * data.progressRatio;
            }

            // Progress 1 is reported only by DownloadComplete; errors are always passed on.
            if (progressTotal < 1.0f || error != null)
            {
                m_BundleDownloadDelegate(progressTotal, m_TotalSize, error, downloadData.bundleFileData);
            }
			
			// download new
			if (www.isDone && error == null)
			{
				// A finished bundle frees a slot for the next queued one; once none is left to
				// start and none is in flight, the patch is complete.
				DownloadBundleNext();

				// task all done?
				if (m_BundleRequestList.Count == 0)
				{
					DownloadComplete();
				}
			}
        };
        // Recorded under its bundle so PatchStop or another bundle's failure can stop it.
        TaskCoroutine task = m_TaskService.CreateTask(new TaskHttpRequest(downloadData.bundleUrl, progressDelegate), null, true);
        m_BundleRequestList[downloadData] = task;
    }

    private void DownloadComplete()
    {
        m_BundleService.SetPatchData(m_NewPatchData);

        string error = null;
        try
        {
            // write patch data
            string patchStr = JsonUtility.ToJson(m_NewPatchData, true);
            File.WriteAllText(BundleConst.GetBundlePatchPath(m_NewPatchData.patchAppName), patchStr);
        }
        catch(Exception e)
        {
            Debug.LogError(e);
            error = "write patch data failure";
        }

        // check unused file
        if(error == null)
        {
            // Names present in the old map but absent from the new one are deleted; one
            // BundleFileData is reused only to build each path, and a path outside the bundle
            // folder is logged and skipped.
            Dictionary<string, string> newFileVerList = m_BundleService.GetPatchFileVerList();
            BundleFileData unusedFileData = null;
            foreach (KeyValuePair<string, string> p in m_OldFileVerList)
            {
                if (!newFileVerList.ContainsKey(p.Key))
                {
                    if (unusedFileData == null)
                    {
                        unusedFileData = new BundleFileData();
                    }
                    unusedFileData.bundleName = p.Key;
                    unusedFileData.bundleVer = p.Value;
                    string unusedPath = BundleConst.GetBundlePath(unusedFileData, m_NewPatchData.patchAppName);
                    if (!IsPathInFolder(unusedPath, BundleConst.GetBundleFolder(m_NewPatchData.patchAppName)))
                    {
                        Debug.LogErrorFormat("unused file outside bundle folder, {0}", unusedPath);
                        continue;
                    }
                    FileInfo file = new FileInfo(unusedPath);
                    file.Delete();
                    file = null;
                }
            }
        }
        m_OldFileVerList = null;
        m_NewPatchData = null;
        m_DownloadError = false;
        // m_AppRestart is false only when nothing was downloaded, so the caller just gets progress
        // 1 and any write error.
        if (!m_AppRestart)
        {
            m_BundleDownloadDelegate(1, m_TotalSize, error, null);
            PatchStop();
        }
        else
        {
            // restart app if asset is used
            PatchStop();
            // PatchStop cleared the flag; setting it again makes the next DownloadPatch report
            // completion at once.
            m_AppRestart = true;
            if (m_AppMainTarget != null)
            {
                // The AppMain component is destroyed and a new one is added to the same
                // GameObject; no progress callback is made on this path.
                GameObject target = m_AppMainTarget.gameObject;
                GameObject.Destroy(m_AppMainTarget);
                m_AppMainTarget = null;
                target.AddComponent<AppMain>();
            }
        }
    }

    
    /// <summary>
    /// True only for a name with no directory part: Path.GetFileName("a/b") is "b", which differs,
    /// and "." and ".." are refused directly.
    /// </summary>
    private static bool IsFolderName(string name)
    {
        return name != "." && name != ".." && Path.GetFileName(name) == name;
    }

    private static bool IsPathInFolder(string path, string folder)
    {
        // Both paths are made absolute and the folder gets a trailing separator, so "/data/app2/x"
        // does not count as inside "/data/app"; ordinal comparison means case matters.
        string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(path);
        return fullPath.StartsWith(fullFolder, StringComparison.Ordinal);
    }

    public static string MD5ToString(byte[] md5Byte)
    {
        // Lowercase hex, two characters per byte, so 0x0A becomes "0a".
        StringBuilder sb = new StringBuilder(32 * 2);
        for (int i = 0; i < md5Byte.Length; i++)
        {
            if (md5Byte[i] < 16)
            {
                sb.Append("0");
            }
            sb.Append(Convert.ToString(md5Byte[i], 16));
        }
        return sb.ToString();
    }

    public static bool IsFileSame(string path, string md5, long size)
    {
        try
        {
            using (FileStream fileToCheck = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                if (fileToCheck.Length != size)
                {
                    return false;
                }

                using (MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider())
                {
                    string md5Str = MD5ToString(md5Provider.ComputeHash(fileToCheck));
                    if (md5Str != md5.ToLower())
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        catch (Exception e)
        {
            // Any failure, such as a missing file, is logged and counts as not the same.
            Debug.LogError(e.ToString());
        }
        return false;
    }

    /// <summary>
    /// Computes the same size and hash that IsFileSame compares; on failure md5 is null, size is 0
    /// and the result is false.
    /// </summary>
    public static bool GetFileValidationData(string path, out string md5, out long size)
    {
        try
        {
            using (FileStream fileToCheck = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
				size = fileToCheck.Length;
                using (MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider())
                {
                    md5 = MD5ToString(md5Provider.ComputeHash(fileToCheck));
                }
            }
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        md5 = null;
        size = 0;
        return false;
    }

    /// <summary>
    /// bundle download data
    /// </summary>
    class BundleDownloadData
    {
        public BundleFileData bundleFileData;
        public string bundleUrl;
        public string bundlePath;
        public float progressValue;
        public float progressRatio;
    }
}
