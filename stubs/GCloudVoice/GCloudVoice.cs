// Stand-in for the voice SDK's engine factory, voice device and voice server (gcloud_voice):
// recording writes a WAV of silence as long as the game time between start and stop (the host's
// frames stand for the device's clock), upload keeps the file under a new file ID in a folder under
// the temp path, download copies it back, and playing ends after the file's length. Each completion
// is delivered through the engine's events on Poll.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace gcloud_voice
{
    public static class GCloudVoice
    {
        private static Engine s_Engine;

        public static IGCloudVoice GetEngine()
        {
            if (s_Engine == null)
            {
                s_Engine = new Engine();
            }
            return s_Engine;
        }

        private class Engine : IGCloudVoice
        {
            private const int ERR_PARAM = 1;
            private const int ERR_NOT_INIT = 2;
            private const int ERR_MODE = 3;
            private const int ERR_NO_KEY = 4;
            private const int ERR_STATE = 5;
            private const int ERR_FILE = 6;
            private const int SAMPLE_RATE = 8000;   // 16-bit mono

            private static readonly string s_ServerPath = Path.Combine(Path.GetTempPath(), "gvoice_server");

            public event IGCloudVoice.ApplyMessageKeyCompleteHandler OnApplyMessageKeyComplete;
            public event IGCloudVoice.UploadReccordFileCompleteHandler OnUploadReccordFileComplete;
            public event IGCloudVoice.DownloadRecordFileCompleteHandler OnDownloadRecordFileComplete;
            public event IGCloudVoice.PlayRecordFilCompleteHandler OnPlayRecordFilComplete;

            private string m_AppID;
            private string m_AppKey;
            private string m_OpenID;
            private bool m_Inited;
            private bool m_MessagesMode;
            private bool m_KeyApplied;
            private Queue<Action> m_Completions = new Queue<Action>();
            private string m_RecordPath;
            private Clock m_RecordTime = new Clock();
            private string m_PlayPath;
            private double m_PlaySeconds;
            private Clock m_PlayTime = new Clock();

            public int SetAppInfo(string appID, string appKey, string openID)
            {
                m_AppID = appID;
                m_AppKey = appKey;
                m_OpenID = openID;
                return 0;
            }

            public int Init()
            {
                if (string.IsNullOrEmpty(m_AppID) || string.IsNullOrEmpty(m_AppKey) || string.IsNullOrEmpty(m_OpenID))
                {
                    return ERR_PARAM;
                }
                m_Inited = true;
                return 0;
            }

            public int SetMode(GCloudVoiceMode mode)
            {
                if (!m_Inited)
                {
                    return ERR_NOT_INIT;
                }
                m_MessagesMode = mode == GCloudVoiceMode.Messages;
                return 0;
            }

            public int ApplyMessageKey(int msTimeout)
            {
                if (!m_Inited)
                {
                    return ERR_NOT_INIT;
                }
                if (!m_MessagesMode)
                {
                    return ERR_MODE;
                }
                if (msTimeout <= 0)
                {
                    return ERR_PARAM;
                }
                // The key is always granted on the next Poll, and msTimeout is only checked for
                // being positive, unlike the SDK, which asks its voice server and can report a
                // failed or timed-out key.
                m_Completions.Enqueue(() =>
                {
                    m_KeyApplied = true;
                    if (OnApplyMessageKeyComplete != null)
                    {
                        OnApplyMessageKeyComplete(IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC);
                    }
                });
                return 0;
            }

            public int StartRecording(string filePath)
            {
                int ret = Ready();
                if (ret != 0)
                {
                    return ret;
                }
                if (string.IsNullOrEmpty(filePath))
                {
                    return ERR_PARAM;
                }
                if (m_RecordPath != null)
                {
                    return ERR_STATE;
                }
                m_RecordPath = filePath;
                m_RecordTime.Restart();
                return 0;
            }

            public int StopRecording()
            {
                if (m_RecordPath == null)
                {
                    return ERR_STATE;
                }
                m_RecordTime.Stop();
                WriteSilence(m_RecordPath, m_RecordTime.Elapsed);
                m_RecordPath = null;
                return 0;
            }

            public int UploadRecordedFile(string filePath, int msTimeout)
            {
                int ret = Ready();
                if (ret != 0)
                {
                    return ret;
                }
                if (string.IsNullOrEmpty(filePath) || msTimeout <= 0)
                {
                    return ERR_PARAM;
                }
                if (!File.Exists(filePath))
                {
                    return ERR_FILE;
                }
                string fileID = Guid.NewGuid().ToString("N");
                Directory.CreateDirectory(s_ServerPath);
                File.Copy(filePath, Path.Combine(s_ServerPath, fileID));
                // The upload always reports success on the next Poll, and msTimeout is only
                // checked for being positive, unlike the SDK, which sends the file to its server
                // and can report an upload error or timeout.
                m_Completions.Enqueue(() =>
                {
                    if (OnUploadReccordFileComplete != null)
                    {
                        OnUploadReccordFileComplete(IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE, filePath, fileID);
                    }
                });
                return 0;
            }

            // The copy happens on Poll, as the server's answer; an unknown ID answers the error code.
            public int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout)
            {
                int ret = Ready();
                if (ret != 0)
                {
                    return ret;
                }
                if (string.IsNullOrEmpty(fileID) || string.IsNullOrEmpty(downloadFilePath) || msTimeout <= 0)
                {
                    return ERR_PARAM;
                }
                m_Completions.Enqueue(() =>
                {
                    IGCloudVoice.GCloudVoiceCompleteCode code = IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_ERROR;
                    string source = Path.Combine(s_ServerPath, fileID);
                    if (IsFileID(fileID) && File.Exists(source))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(downloadFilePath)));
                        File.Copy(source, downloadFilePath, true);
                        code = IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE;
                    }
                    if (OnDownloadRecordFileComplete != null)
                    {
                        OnDownloadRecordFileComplete(code, downloadFilePath, fileID);
                    }
                });
                return 0;
            }

            // A new play replaces the one playing, which then sends no completion.
            public int PlayRecordedFile(string filePath)
            {
                int ret = Ready();
                if (ret != 0)
                {
                    return ret;
                }
                if (string.IsNullOrEmpty(filePath))
                {
                    return ERR_PARAM;
                }
                double seconds = ReadSeconds(filePath);
                if (seconds < 0)
                {
                    return ERR_FILE;
                }
                m_PlayPath = filePath;
                m_PlaySeconds = seconds;
                m_PlayTime.Restart();
                return 0;
            }

            public int StopPlayFile()
            {
                if (m_PlayPath == null)
                {
                    return ERR_STATE;
                }
                m_PlayPath = null;
                m_PlayTime.Reset();
                return 0;
            }

            public int GetFileParam(string filePath, int[] bytes, float[] seconds)
            {
                if (string.IsNullOrEmpty(filePath) || bytes == null || bytes.Length == 0 || seconds == null || seconds.Length == 0)
                {
                    return ERR_PARAM;
                }
                double length = ReadSeconds(filePath);
                if (length < 0)
                {
                    return ERR_FILE;
                }
                bytes[0] = (int)new FileInfo(filePath).Length;
                seconds[0] = (float)length;
                return 0;
            }

            public int SetSpeakerVolume(int vol)
            {
                // vol is only checked for its sign and is neither kept nor applied, unlike the
                // SDK, which sets the speaker volume.
                return m_Inited ? (vol < 0 ? ERR_PARAM : 0) : ERR_NOT_INIT;
            }

            // There is no microphone to measure; an initialised engine answers success.
            public int TestMic()
            {
                return m_Inited ? 0 : ERR_NOT_INIT;
            }

            // Delivers the completions queued so far, in order, then the end of a play that has run
            // its length.
            public int Poll()
            {
                for (int count = m_Completions.Count; count > 0; count--)
                {
                    m_Completions.Dequeue()();
                }
                if (m_PlayPath != null && m_PlayTime.Elapsed >= m_PlaySeconds)
                {
                    string path = m_PlayPath;
                    m_PlayPath = null;
                    m_PlayTime.Reset();
                    if (OnPlayRecordFilComplete != null)
                    {
                        OnPlayRecordFilComplete(IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE, path);
                    }
                }
                return 0;
            }

            // Holds the recording and play clocks until Resume.
            public int Pause()
            {
                m_RecordTime.Stop();
                m_PlayTime.Stop();
                return 0;
            }

            public int Resume()
            {
                if (m_RecordPath != null)
                {
                    m_RecordTime.Start();
                }
                if (m_PlayPath != null)
                {
                    m_PlayTime.Start();
                }
                return 0;
            }

            private int Ready()
            {
                if (!m_Inited)
                {
                    return ERR_NOT_INIT;
                }
                if (!m_MessagesMode)
                {
                    return ERR_MODE;
                }
                return m_KeyApplied ? 0 : ERR_NO_KEY;
            }

            // Seconds of game time while running; Stop holds it, Start runs it on.
            private class Clock
            {
                private double m_Held;
                private double m_StartedAt = -1;

                public double Elapsed
                {
                    get { return m_Held + (m_StartedAt < 0 ? 0 : UnityEngine.Time.time - m_StartedAt); }
                }

                public void Restart()
                {
                    m_Held = 0;
                    m_StartedAt = UnityEngine.Time.time;
                }

                public void Start()
                {
                    if (m_StartedAt < 0)
                    {
                        m_StartedAt = UnityEngine.Time.time;
                    }
                }

                public void Stop()
                {
                    m_Held = Elapsed;
                    m_StartedAt = -1;
                }

                public void Reset()
                {
                    m_Held = 0;
                    m_StartedAt = -1;
                }
            }

            private static bool IsFileID(string fileID)
            {
                foreach (char c in fileID)
                {
                    if (!Uri.IsHexDigit(c))
                    {
                        return false;
                    }
                }
                return true;
            }

            private static void WriteSilence(string path, double seconds)
            {
                int dataSize = (int)(seconds * SAMPLE_RATE) * 2;
                using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
                {
                    writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                    writer.Write(36 + dataSize);
                    writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                    writer.Write(16);
                    writer.Write((short)1);                 // PCM
                    writer.Write((short)1);                 // mono
                    writer.Write(SAMPLE_RATE);
                    writer.Write(SAMPLE_RATE * 2);          // bytes per second
                    writer.Write((short)2);                 // bytes per sample
                    writer.Write((short)16);
                    writer.Write(Encoding.ASCII.GetBytes("data"));
                    writer.Write(dataSize);
                    writer.Write(new byte[dataSize]);
                }
            }

            // The length in seconds of a WAV written by WriteSilence, or -1 if there is none.
            private static double ReadSeconds(string path)
            {
                if (!File.Exists(path))
                {
                    return -1;
                }
                byte[] head = new byte[44];
                int read;
                using (FileStream stream = File.OpenRead(path))
                {
                    read = stream.Read(head, 0, head.Length);
                }
                int byteRate = BitConverter.ToInt32(head, 28);
                if (read < head.Length || Encoding.ASCII.GetString(head, 0, 4) != "RIFF" || byteRate <= 0)
                {
                    return -1;
                }
                return (double)BitConverter.ToInt32(head, 40) / byteRate;
            }
        }
    }
}
