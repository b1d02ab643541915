// Stand-in for the voice SDK's engine interface (gcloud_voice): the calls, completion codes and
// completion events that GVoiceService uses. Calls return 0 on success; events fire from Poll.
namespace gcloud_voice
{
    public enum GCloudVoiceMode
    {
        /// <summary>
        /// Messages is the only mode in this stub, while the SDK's enum also has other modes, such
        /// as real-time voice.
        /// </summary>
        Messages,
    }

    public interface IGCloudVoice
    {
        enum GCloudVoiceCompleteCode
        {
            GV_ON_MESSAGE_KEY_APPLIED_SUCC,
            GV_ON_UPLOAD_RECORD_DONE,
            GV_ON_DOWNLOAD_RECORD_DONE,
            GV_ON_DOWNLOAD_RECORD_ERROR,
            GV_ON_PLAYFILE_DONE,
        }

        delegate void ApplyMessageKeyCompleteHandler(GCloudVoiceCompleteCode code);
        delegate void UploadReccordFileCompleteHandler(GCloudVoiceCompleteCode code, string filePath, string fileID);
        delegate void DownloadRecordFileCompleteHandler(GCloudVoiceCompleteCode code, string filePath, string fileID);
        delegate void PlayRecordFilCompleteHandler(GCloudVoiceCompleteCode code, string filePath);

        event ApplyMessageKeyCompleteHandler OnApplyMessageKeyComplete;
        event UploadReccordFileCompleteHandler OnUploadReccordFileComplete;
        event DownloadRecordFileCompleteHandler OnDownloadRecordFileComplete;
        event PlayRecordFilCompleteHandler OnPlayRecordFilComplete;

        int SetAppInfo(string appID, string appKey, string openID);
        int Init();
        int SetMode(GCloudVoiceMode mode);
        int ApplyMessageKey(int msTimeout);
        int StartRecording(string filePath);
        int StopRecording();
        int UploadRecordedFile(string filePath, int msTimeout);
        int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout);
        int PlayRecordedFile(string filePath);
        int StopPlayFile();
        int GetFileParam(string filePath, int[] bytes, float[] seconds);
        int SetSpeakerVolume(int vol);
        int TestMic();
        int Poll();
        int Pause();
        int Resume();
    }
}
