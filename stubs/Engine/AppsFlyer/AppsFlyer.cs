// Stand-in for the AppsFlyer SDK (install attribution and in-app event tracking): the app id, the launches and
// the events are recorded in memory only; nothing is sent.
using System.Collections.Generic;

public static class AppsFlyer
{
    private static readonly List<KeyValuePair<string, Dictionary<string, string>>> _events = new List<KeyValuePair<string, Dictionary<string, string>>>();

    private static string _appId;
    private static int _launchesTracked;

    public static void setAppID(string appId)
    {
        _appId = appId;
    }

    public static void trackAppLaunch()
    {
        _launchesTracked++;
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        _events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues == null ? new Dictionary<string, string>() : new Dictionary<string, string>(eventValues)));
    }
}
