/*
 * Lists five app launch sources; Icon is 0, so an unset field reads as Icon.
 */
namespace Lorrorio.SabersEdge.Analytics
{
    public enum AppLaunchMethod
    {
        Icon,
        Widget,
        PushNotifications,
        LocalNotifications,
        Facebook
    }
}
