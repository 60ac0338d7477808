// Stand-in for UnityEngine.Screen, SleepTimeout and SystemInfo (Unity engine): a phone-sized screen in landscape.
namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// These can be assigned directly; Unity's width and height are read-only and report the
        /// actual screen.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static float dpi = 320f;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait;
        public static bool autorotateToLandscapeLeft = true;
        public static bool autorotateToLandscapeRight = true;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum ScreenOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        AutoRotation,
        Landscape = 3
    }

    public static class SystemInfo
    {
        private static string _deviceUniqueIdentifier;

        /// <summary>A fixed identifier for this run of the stand-in.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (_deviceUniqueIdentifier == null) _deviceUniqueIdentifier = System.Guid.NewGuid().ToString("N");
                return _deviceUniqueIdentifier;
            }
            set { _deviceUniqueIdentifier = value; }
        }

    }
}
