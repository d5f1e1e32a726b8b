// Stand-in for the Unity engine: Application, as on a desktop player; the paths lie under the project's Assets/.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        // UNITY_ASSETS names the Assets folder; else it is Assets/ of the first folder upward from here that holds
        // src/Game.csproj, or of the project these stand-ins were built in.
        public static string dataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_ASSETS");
                if (!string.IsNullOrEmpty(env)) return Path.GetFullPath(env);
                for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) return Path.Combine(d.FullName, "Assets");
                foreach (System.Reflection.AssemblyMetadataAttribute a in typeof(Application).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false))
                    if (a.Key == "ProjectRoot") return Path.Combine(a.Value, "Assets");
                return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
            }
        }
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static string persistentDataPath
        {
            get
            {
                // UNITY_PERSISTENT names the folder (a test's own device); else a folder of the user's.
                string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT");
                if (string.IsNullOrEmpty(p))
                    p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-player-standin");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
        internal static bool quitRequested;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
}
