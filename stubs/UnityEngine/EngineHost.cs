// Stand-in for the engine's player loop, driven by the host program: where the game's data lives,
// and one frame at a time (Start, Update, coroutines, LateUpdate, then the objects destroyed this
// frame).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();

        // dataFolder holds Resources/ and StreamingAssets/; persistentFolder is the writable folder.
        public static void Setup(string dataFolder, string persistentFolder)
        {
            Application.dataPath = Path.GetFullPath(dataFolder).Replace('\\', '/').TrimEnd('/');
            Application.streamingAssetsPath = Application.dataPath + "/StreamingAssets";
            Application.persistentDataPath = Path.GetFullPath(persistentFolder).Replace('\\', '/').TrimEnd('/');
            Directory.CreateDirectory(Application.persistentDataPath);
            PlayerPrefs.Load();
        }

        internal static void Register(Behaviour behaviour)
        {
            s_Behaviours.Add(behaviour);
        }

        internal static void QueueDestroy(Object obj)
        {
            s_DestroyQueue.Add(obj);
        }

        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Behaviour[] behaviours = s_Behaviours.ToArray();
            foreach (Behaviour b in behaviours)
            {
                if (b is MonoBehaviour mb && !mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled)
                {
                    mb.m_Started = true;
                    mb.SendMessageByName("Start");
                }
            }
            foreach (Behaviour b in behaviours)
            {
                if (b is MonoBehaviour mb && mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled)
                {
                    mb.SendMessageByName("Update");
                }
            }
            foreach (Behaviour b in behaviours)
            {
                // Coroutines are skipped here while the behaviour itself is disabled; in the
                // engine they keep running when only the behaviour is disabled.
                if (b is MonoBehaviour mb && !mb.m_Destroyed && mb.isActiveAndEnabled)
                {
                    mb.StepCoroutines();
                }
            }
            foreach (Behaviour b in behaviours)
            {
                if (b is MonoBehaviour mb && mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled)
                {
                    mb.SendMessageByName("LateUpdate");
                }
            }
            Object[] destroyed = s_DestroyQueue.ToArray();
            s_DestroyQueue.Clear();
            foreach (Object obj in destroyed)
            {
                obj.DestroyNow();
            }
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
        }

        // Sends an application message (OnApplicationFocus, OnApplicationPause, OnApplicationQuit)
        // to every running behaviour.
        public static void SendApplicationMessage(string message, params object[] args)
        {
            foreach (Behaviour b in s_Behaviours.ToArray())
            {
                if (!b.m_Destroyed && b.isActiveAndEnabled)
                {
                    b.SendMessageByName(message, args);
                }
            }
        }

        // Destroys everything in the scene, as quitting the player does.
        public static void Shutdown()
        {
            SendApplicationMessage("OnApplicationQuit");
            foreach (GameObject go in GameObject.AllSceneObjects())
            {
                if (go.transform.parent == null)
                {
                    go.DestroyNow();
                }
            }
            s_DestroyQueue.Clear();
            s_Behaviours.Clear();
            PlayerPrefs.Save();
        }
    }
}
