/*
 * Wraps a voice message engine for Lua. Initialize reads the app id and key from a JSON asset,
 * starts the engine in message mode, hooks its completion events and asks for a message key. The
 * record, upload, download, playback, volume and mic calls do nothing until the key-applied
 * callback sets m_MessageKeyGet, returning -1, false or 0 where a value is expected. Callbacks
 * arrive only while UpdateGVoice polls the engine. Finished uploads, downloads and playbacks are
 * passed to Lua as channel events, and an upload's file id is the shareFileID later used to fetch
 * and play that record.
 */
using UnityEngine;

using System;
using System.IO;
using System.Diagnostics;
using XLua;
using Debug = UnityEngine.Debug;
using gcloud_voice;
using System.Security.Cryptography;

[LuaCallCSharp]
public class GVoiceService
{
    private static object s_SingletonLock = new object();
    private static GVoiceService s_Singleton;

    /// <summary>
    /// Stays null when Initialize returns early over a missing config, which is why UpdateGVoice
    /// and GvoicePause check it.
    /// </summary>
    private IGCloudVoice m_voiceengine;
    /// <summary>
    /// The stored handlers let a later Initialize take the earlier subscription off before adding a
    /// new one.
    /// </summary>
    private IGCloudVoice.ApplyMessageKeyCompleteHandler m_ApplyMessageKeyCompleteHandler;
    private IGCloudVoice.UploadReccordFileCompleteHandler m_UploadRecordFileCompleteHandler;
    private IGCloudVoice.DownloadRecordFileCompleteHandler m_DownloadRecordFileCompleteHandler;
    private IGCloudVoice.PlayRecordFilCompleteHandler m_PlayRecordFileCompleteHandler;
    /// <summary>
    /// Each local recording goes to the same selfrecord.dat under this folder, so a new recording
    /// replaces the last.
    /// </summary>
    private string m_RecordBasePath = Application.persistentDataPath + "/GvoiceRecord/SelfRecord";
    /// <summary>
    /// Downloaded records sit here under the name GetMd5Str(shareFileID) + ".dat".
    /// </summary>
    private string m_DownloadBasePath = Application.persistentDataPath + "/GvoiceRecord/DownLoad";
    private string m_GVoicePath = Application.persistentDataPath + "/GvoiceRecord";
    private GVoiceBaseData m_GVoiceBaseData;
    private LuaService m_LuaService;
    /// <summary>
    /// Only the key-applied callback changes this flag, and it gates nearly every public call.
    /// </summary>
    private bool m_MessageKeyGet = false;


    public static GVoiceService Get()
    {
        if (s_Singleton == null)
        {
            lock (s_SingletonLock)
            {
                if (s_Singleton == null)
                {
                    s_Singleton = new GVoiceService();
                }
            }
        }
        return s_Singleton;
    }

    public void Initialize(string appName, string openID)
    {
        string resourceName = string.Format("{0}/ExtraAssets/gvoice_data", appName);
        TextAsset resource = AssetService.Get().LoadResource<TextAsset>(resourceName);
        // On a missing config the method returns before the engine is created, so the engine stays
        // null and the key flag stays false.
        if (resource == null)
        {
            UnityEngine.Debug.LogErrorFormat("fail to read gvoice config, name:{0}", resourceName);
            return;
        }
        else
        {
            m_GVoiceBaseData = JsonUtility.FromJson<GVoiceBaseData>(resource.text);
        }



        
        this.m_voiceengine = GCloudVoice.GetEngine();
        this.m_voiceengine.SetAppInfo(m_GVoiceBaseData.appID, m_GVoiceBaseData.appKey, openID);
        // Only a zero result is logged; setup continues whatever Init returns.
        int ret = this.m_voiceengine.Init();
        if (ret == 0)
        {
            Debug.Log("Voice Engine Initialize Success");
        }
        this.m_voiceengine.SetMode(GCloudVoiceMode.Messages);

        m_LuaService = LuaService.Get();
        
        if (m_ApplyMessageKeyCompleteHandler != null)
        {
            this.m_voiceengine.OnApplyMessageKeyComplete -= m_ApplyMessageKeyCompleteHandler;
        }
        m_ApplyMessageKeyCompleteHandler = new IGCloudVoice.ApplyMessageKeyCompleteHandler(ApplyMessageKeyCompleteCallBack);
        this.m_voiceengine.OnApplyMessageKeyComplete += new IGCloudVoice.ApplyMessageKeyCompleteHandler(ApplyMessageKeyCompleteCallBack);

        // Here and for the two handlers below, removing the stored handler before a new one is
        // stored and added keeps a repeated Initialize from delivering each event twice.
        if (m_UploadRecordFileCompleteHandler != null)
        {
            this.m_voiceengine.OnUploadReccordFileComplete -= m_UploadRecordFileCompleteHandler;
        }
        m_UploadRecordFileCompleteHandler = new IGCloudVoice.UploadReccordFileCompleteHandler(UploadRecordFileCompleteCallBack);
        this.m_voiceengine.OnUploadReccordFileComplete += m_UploadRecordFileCompleteHandler;

        if (m_DownloadRecordFileCompleteHandler != null)
        {
            this.m_voiceengine.OnDownloadRecordFileComplete -= m_DownloadRecordFileCompleteHandler;
        }
        m_DownloadRecordFileCompleteHandler = new IGCloudVoice.DownloadRecordFileCompleteHandler(DownloadRecordFileCompleteCallBack);
        this.m_voiceengine.OnDownloadRecordFileComplete += m_DownloadRecordFileCompleteHandler;

        if (m_PlayRecordFileCompleteHandler != null)
        {
            this.m_voiceengine.OnPlayRecordFilComplete -= m_PlayRecordFileCompleteHandler;
        }
        m_PlayRecordFileCompleteHandler = new IGCloudVoice.PlayRecordFilCompleteHandler(PlayRecordFileCompleteCallBack);
        this.m_voiceengine.OnPlayRecordFilComplete += m_PlayRecordFileCompleteHandler;
        // The reply comes through ApplyMessageKeyCompleteCallBack, once UpdateGVoice polls the
        // engine.
        this.m_voiceengine.ApplyMessageKey(15000);


        //  clear the GVoice record files
        if (Directory.Exists(m_GVoicePath))
        {
            // Deleting the whole tree removes earlier recordings and downloads.
            // IsDownloadRecordFileExist then reports false until files are downloaded again.
            Directory.Delete(m_GVoicePath, true);
        }
            
        if (Directory.Exists(m_GVoicePath) == false)
        {
            Directory.CreateDirectory(m_GVoicePath);
        }
    }
    
    /// <summary>
    /// A failure clears the flag without asking again, so the gated calls stay inactive until
    /// Initialize runs again.
    /// </summary>
    private void ApplyMessageKeyCompleteCallBack(IGCloudVoice.GCloudVoiceCompleteCode code)
    {
        Debug.Log("OnApplyMessageKeyComplete c# callback");
        if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC)
        {
            m_MessageKeyGet = true;
            Debug.Log("OnApplyMessageKeyComplete succ");
            //  apply key成功不用retry
        }
        else
        {
            m_MessageKeyGet = false;
            Debug.Log("OnApplyMessageKeyComplete error");
        }
    }
    
    /// <summary>
    /// The file id reaches Lua as shareFileID, the value that DownLoadFile, PlayRecordFile and
    /// IsDownloadRecordFileExist take.
    /// </summary>
    private void UploadRecordFileCompleteCallBack(IGCloudVoice.GCloudVoiceCompleteCode code, string filePath, string fileid)
    {
        Debug.Log("OnUploadRecordFileComplete c# callback");
        if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE)
        {
            Debug.Log("OnUploadRecordFileComplete succ, filePath:" + filePath + " fileid len=" + fileid.Length + " fileid:" + fileid);

            if (m_LuaService != null)
            {
                RecordFileData recordFileData = new RecordFileData();
                recordFileData.eventID = "gvoice_upload_complete";
                recordFileData.shareFileID = fileid;
                m_LuaService.ChannelEvent(recordFileData);
            }
        }
        else
        {
            Debug.Log("OnUploadRecordFileComplete error");
        }
    }


    /// <summary>
    /// The event carries the share id rather than the local path, so Lua finds the file again
    /// through PlayRecordFile(shareFileID).
    /// </summary>
    private void DownloadRecordFileCompleteCallBack(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath, string fileid)
    {
        Debug.Log("OnDownloadRecordFileComplete c# callback");
        if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE)
        {
            Debug.Log("OnDownloadRecordFileComplete succ, filepath:" + filepath + " fileid:" + fileid);
            if (m_LuaService != null)
            {
                RecordFileData recorddata = new RecordFileData();
                recorddata.eventID = "gvoice_download_complete";
                recorddata.shareFileID = fileid;
                m_LuaService.ChannelEvent(recorddata);
            }
        }
        else
        {
            Debug.Log("OnDownloadRecordFileComplete error");
        }
    }


    private void PlayRecordFileCompleteCallBack(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath)
    {
        Debug.Log("OnPlayRecordFileComplete c# callback");
        if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE)
        {
            Debug.Log("OnPlayRecordFileComplete succ, filepath:" + filepath);

            if (m_LuaService != null)
            {
                PlayRecordFileData recorddata = new PlayRecordFileData();
                recorddata.eventID = "gvoice_play_record_complete";
                recorddata.filePath = filepath;
                m_LuaService.ChannelEvent(recorddata);
            }
        }
        else
        {
            Debug.Log("OnPlayRecordFileComplete error");
        }
    }

    public void StartRecord()
    {
        if (!m_MessageKeyGet)
        {
            return;
        }
        Debug.Log("GVoice StartRecord");
        // The subfolder is made on demand, since Initialize recreates only the top record folder.
        if (Directory.Exists(m_RecordBasePath) == false)
        {
            Directory.CreateDirectory(m_RecordBasePath);
        }
        int ret = this.m_voiceengine.StartRecording(m_RecordBasePath + "/selfrecord.dat");
        Debug.Log("GVoice StartRecord ret==" + ret);
    }

    public void StopRecord()
    {
        if (!m_MessageKeyGet)
        {
            return;
        }
        Debug.Log("GVoice StopRecord");
        int ret = this.m_voiceengine.StopRecording();
        Debug.Log("GVoice StopRecord ret==" + ret);

    }

    public void UploadFile()
    {
        if (!m_MessageKeyGet)
        {
            return;
        }
        Debug.Log("GVoice UploadFile");

        if (Directory.Exists(m_RecordBasePath) == false)
        {
            Directory.CreateDirectory(m_RecordBasePath);
        }

        // Uploads whatever selfrecord.dat holds. The outcome arrives in
        // UploadRecordFileCompleteCallBack, which hands the file id to Lua.
        int ret = this.m_voiceengine.UploadRecordedFile(m_RecordBasePath + "/selfrecord.dat", 60000);
        Debug.Log("GVoice UploadFile  ret==" + ret);
    }


    public int PlayMyLocalRecord()
    {
        if (!m_MessageKeyGet)
        {
            return -1;
        }
        Debug.Log("GVoice PlayMyLocalRecord ");
        int ret = -1;
        string path = m_RecordBasePath + "/selfrecord.dat";
        // Returns -1 without calling the engine when no local recording exists.
        if (File.Exists(path))
        {
            ret = this.m_voiceengine.PlayRecordedFile(path);
        }

        Debug.Log("GVoice PlayMyLocalRecord  ret==" + ret);
        return ret;
    }

    public void DownLoadFile(string shareFileID)
    {
        if (!m_MessageKeyGet)
        {
            return ;
        }
        Debug.Log("GVoice DownLoadFile");


        if (Directory.Exists(m_DownloadBasePath) == false)
        {
            Directory.CreateDirectory(m_DownloadBasePath);
        }

        // The download target, PlayRecordFile and IsDownloadRecordFileExist all derive the file
        // name from GetMd5Str(shareFileID) + ".dat", so the three must stay in step.
        string md5Filename = GetMd5Str(shareFileID) + ".dat";
        int ret = this.m_voiceengine.DownloadRecordedFile(shareFileID, m_DownloadBasePath + "/" + md5Filename, 60000);
        Debug.Log("GVoice DownLoadFile  ret==" + ret);
    }

    public int PlayRecordFile(string shareFileID)
    {
        if (!m_MessageKeyGet)
        {
            return -1;
        }
        Debug.Log("GVoice PlayRecordFile shareFileID:" + shareFileID);
        string md5Filename = GetMd5Str(shareFileID) + ".dat";
        // Unlike PlayMyLocalRecord, this does not check that the file exists; the engine's result
        // is returned as is.
        int ret = this.m_voiceengine.PlayRecordedFile(m_DownloadBasePath + "/" + md5Filename);
        Debug.Log("GVoice PlayRecordFile  ret==" + ret);

        return ret;
    }

    //  downloadrecord file是否已经存在对应的路径
    public bool IsDownloadRecordFileExist(string shareFileID)
    {
        if (!m_MessageKeyGet)
        {
            return false;
        }
        string md5Filename = GetMd5Str(shareFileID) + ".dat";

        if (File.Exists(m_DownloadBasePath + "/" + md5Filename))
        {
            return true;
        }

        return false;
    }

    public void StopPlayRecordFile()
    {
        if (!m_MessageKeyGet)
        {
            return;
        }
        Debug.Log("GVoice StopPlayRecordFile");
        int ret = this.m_voiceengine.StopPlayFile();
        Debug.Log("GVoice StopPlayRecordFile  ret==" + ret);
    }

    /// <summary>
    /// The engine fills these one-element arrays as out values: the byte length in bytes and the
    /// duration in seconds.
    /// </summary>
    public float GetLocalRecordTime()
    {
        if (!m_MessageKeyGet)
        {
            return 0.0f;
        }
        int[] bytes = new int[1];
        bytes[0] = 0;
        float[] seconds = new float[1];
        seconds[0] = 0.0f;

        this.m_voiceengine.GetFileParam(m_RecordBasePath + "/selfrecord.dat", bytes, seconds);
        Debug.Log("GVoice GetRecordFileParam" + m_RecordBasePath + "/selfrecord.datbytes:" + bytes[0] + " seconds:" + seconds[0]);
        return seconds[0];
    }

    public void SetSpeakerVolume(int vol)
    {
        if (!m_MessageKeyGet)
        {
            return;
        }
        Debug.Log("GVoice SetSpeakerVolume vol:" + vol.ToString());
        int ret = this.m_voiceengine.SetSpeakerVolume(vol);
        Debug.Log("GVoice SetSpeakerVolume  ret==" + ret);
    }

    public int TestMic()
    {
        if (!m_MessageKeyGet)
        {
            return -1;
        }
        int ret = this.m_voiceengine.TestMic();
        Debug.Log("GVoice TestMic microphone  ret==" + ret);
        return ret;
    }

    //  必须调用update函数,返回信息才会到达
    public void UpdateGVoice()
    {
        // Returns quietly when Initialize never created the engine.
        if(null == m_voiceengine)
        {
            return;
        }
        this.m_voiceengine.Poll();
    }


    /// <summary>
    /// Gaining focus resumes the engine without telling Lua; losing focus pauses it and sends a
    /// gvoice_pause event. Neither path is gated by the message key.
    /// </summary>
    public void GvoicePause(bool hasFocus)
    {
        if (hasFocus == true)
        {
            if (null == this.m_voiceengine)
            {
                return;
            }
            this.m_voiceengine.Resume();
        }
        else
        {
            if (null == this.m_voiceengine)
            {
                return;
            }
            this.m_voiceengine.Pause();
            if (m_LuaService != null)
            {
                GVoiceEventData gvoicedata = new GVoiceEventData();
                gvoicedata.eventID = "gvoice_pause";
                m_LuaService.ChannelEvent(gvoicedata);
            }
        }
    }


    //  返回md5字符串
    public static string GetMd5Str( string convertStr)
    {
        using MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // The MD5 of the string's bytes in the default encoding. BitConverter takes 8 bytes from
        // index 4, so the result is 16 lowercase hex characters from the middle of the hash.
        string reStr = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(convertStr)), 4, 8);
        reStr = reStr.Replace("-", string.Empty).ToLower();
        return reStr;
    }
}
