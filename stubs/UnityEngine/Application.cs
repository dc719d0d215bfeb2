// Stand-in for UnityEngine (the Unity engine): Application. Paths, version, identifier, platform and
// reachability are set by the host; OpenURL and Quit are printed and kept for the host to read.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        // Every Debug message (Unity's logMessageReceived), for the host and tests.
        public static event LogCallback logMessageReceived;

        public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static string version { get; set; } = "1.0";

        public static string identifier { get; set; } = "com.example.game";

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static bool isEditor => false;

        public static bool isPlaying => true;

        public static int targetFrameRate { get; set; } = -1;

        // Host: the last url opened, and whether Quit was called (both cleared by EngineLoop.Reset).
        public static string LastOpenedUrl { get; private set; }

        public static bool QuitRequested { get; private set; }

        public static void OpenURL(string url)
        {
            LastOpenedUrl = url;
            Console.WriteLine("[Application.OpenURL] " + url);
        }

        public static void Quit()
        {
            QuitRequested = true;
            Console.WriteLine("[Application.Quit]");
        }

        internal static void Log(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        internal static void Reset()
        {
            LastOpenedUrl = null;
            QuitRequested = false;
            targetFrameRate = -1;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }
}
