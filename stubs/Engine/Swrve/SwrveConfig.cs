// Stand-in for the Swrve SDK (analytics and in-app messages): the settings the game gives it before Init.
namespace Swrve
{
    public class SwrveConfig
    {
        public string UserId;
        public string AppVersion;
        public string AppStore;
        public string EventsServer;
        public string ContentServer;
        public bool AutoDownloadCampaignsAndResources;
        public SwrveOrientation Orientation;
        public bool PushNotificationEnabled;
        public string GCMSenderId;
        public string GCMPushNotificationTitle;
    }

    public enum SwrveOrientation
    {
        Portrait,
        Landscape,
        Both
    }
}
