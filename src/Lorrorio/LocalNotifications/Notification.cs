/*
 * A local notification: its id, title and message, its delay and repeat interval as doubles, and
 * its badge number.
 */
namespace Lorrorio.LocalNotifications
{
    public struct Notification
    {
        public int Id;

        public string Title;
        
        public string Message;

        public double Delay;

        public double RepeatInterval;

        public int IconBadgeNumber;
    }
}
