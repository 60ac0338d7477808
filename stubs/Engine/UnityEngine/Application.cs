// Stand-in for UnityEngine.Application (Unity engine): the platform is Android, the game's target, and never an
// editor; persistentDataPath is set by the host or a test, else a folder under the system temp folder.
namespace UnityEngine
{
    using System.IO;

    public static class Application
    {
        private static string _persistentDataPath;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string bundleIdentifier = "com.lorrorio.game";

        /// <summary>
        /// Fixed and writable here, like internetReachability below, unlike Unity's read-only
        /// properties that report the device's language and connection.
        /// </summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The stand-in's writable folder; the host or a test may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (_persistentDataPath == null) _persistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");
                Directory.CreateDirectory(_persistentDataPath);
                return _persistentDataPath;
            }
            set { _persistentDataPath = value; }
        }

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string text, LogType type)
        {
            var handler = logMessageReceived;
            // Listeners always get an empty stack trace, where Unity can pass one.
            if (handler != null) handler(text, "", type);
        }

        public static bool quitRequested { get; private set; }

        public static string lastOpenedUrl { get; private set; }

        public static string loadedLevelName
        {
            get { return SceneManagement.SceneManager.GetActiveScene().name; }
        }

        public static void Quit()
        {
            // Only sets a flag, where Unity closes the player.
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Records and logs the address, where Unity opens it.
            lastOpenedUrl = url;
            Debug.Log("OpenURL " + url);
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return SceneManagement.SceneManager.LoadSceneAsync(name);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            return SceneManagement.SceneManager.LoadSceneAsync(name, SceneManagement.LoadSceneMode.Additive);
        }

        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            // Always true, where Unity gives false for a scene it cannot load.
            return true;
        }
    }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
        Hungarian = 18
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }
}
