using System;
// // 语音数据结构定义
[Serializable]
public class GVoiceBaseData
{
    public string appID;         //语音SDK appID
    public string appKey;        //语音SDK appKey
};

/// <summary>
/// Event record keyed by eventID. The subclasses add a recording file id or a local playback path.
/// </summary>
public class GVoiceEventData
{
    public string eventID;
}
[XLua.CSharpCallLua]
public class RecordFileData : GVoiceEventData
{
    public string shareFileID;   // 语音SDK 录音文件标识(取值为文件id)
}
[XLua.CSharpCallLua]
public class PlayRecordFileData : GVoiceEventData
{
    public string filePath;      // 语音SDK 录音文件播放路径(正常取值为本地路径)
}
