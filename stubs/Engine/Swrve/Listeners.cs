// Stand-in for the Swrve SDK (analytics and in-app messages): the listener interfaces that the game
// implements for in-app messages, their custom buttons and push notifications.
namespace Swrve
{
    using System.Collections.Generic;

    public interface ISwrvePushNotificationListener
    {
        void OnNotificationReceived(Dictionary<string, object> notificationJson);

        void OnOpenedFromPushNotification(Dictionary<string, object> notificationJson);
    }
}

namespace Swrve.Messaging
{
    public interface ISwrveMessageListener
    {
        void OnShow(SwrveMessageFormat format);

        void OnShowing(SwrveMessageFormat format);

        void OnDismiss(SwrveMessageFormat format);
    }

    public interface ISwrveCustomButtonListener
    {
        void OnAction(string customAction);
    }

    /// <summary>One format (layout) of an in-app message; the stand-in shows none.</summary>
    public class SwrveMessageFormat
    {
    }
}
