// Stand-in for the engine's audio: an AudioClip knows its length (read from a .wav file's header);
// an AudioSource holds its clip and play state and, as nothing is played, stops by itself once the
// clip's length has passed in game time. AudioListener holds the global volume.
using System;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        // Reads the format and data chunks of a RIFF/WAVE file: length = data bytes / bytes per second.
        internal static AudioClip FromWav(byte[] wav)
        {
            AudioClip clip = new AudioClip();
            int byteRate = 0;
            for (int pos = 12; pos + 8 <= wav.Length;)
            {
                string id = Encoding.ASCII.GetString(wav, pos, 4);
                int size = BitConverter.ToInt32(wav, pos + 4);
                if (id == "fmt ")
                {
                    byteRate = BitConverter.ToInt32(wav, pos + 16);
                }
                else if (id == "data" && byteRate > 0)
                {
                    clip.length = (float)size / byteRate;
                }
                pos += 8 + size + (size & 1);
            }
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool m_Playing;
        float m_Position;
        float m_StartTime;

        public bool loop { get; set; }

        public float volume { get; set; } = 1f;

        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                m_Clip = value;
                m_Playing = false;
                m_Position = 0;
            }
        }

        public float time
        {
            get
            {
                float position = m_Position + (m_Playing ? Time.time - m_StartTime : 0);
                float length = m_Clip != null ? m_Clip.length : 0;
                return loop && length > 0 ? position % length : Math.Min(position, length);
            }
            set
            {
                m_Position = value;
                m_StartTime = Time.time;
            }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Clip == null)
                {
                    return false;
                }
                return loop || m_Position + Time.time - m_StartTime < m_Clip.length;
            }
        }

        public void Play()
        {
            m_Position = 0;
            m_StartTime = Time.time;
            m_Playing = m_Clip != null;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Position = 0;
        }

        public void Pause()
        {
            if (m_Playing)
            {
                m_Position += Time.time - m_StartTime;
                m_Playing = false;
            }
        }

        public void UnPause()
        {
            if (!m_Playing && m_Clip != null)
            {
                m_StartTime = Time.time;
                m_Playing = true;
            }
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }
}
