// Stand-in for the engine's Application: the paths are set by the host (EngineHost.Setup); this is
// a Linux player with a network.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        WindowsPlayer = 2,
        LinuxPlayer = 13,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        public static string dataPath { get; internal set; } = ".";

        public static string streamingAssetsPath { get; internal set; } = "StreamingAssets";

        public static string persistentDataPath { get; internal set; } = ".";

        public static string version
        {
            get { return "1.0.0"; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        // A scene can be opened when a loaded bundle holds it.
        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return AssetBundle.HasScene(levelName);
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
    }
}
