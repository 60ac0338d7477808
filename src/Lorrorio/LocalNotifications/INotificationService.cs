/*
 * Local notification contract: initialize, post a notification, cancel one by id or cancel all,
 * clear all, and clear the app icon badge.
 */
namespace Lorrorio.LocalNotifications
{
    public interface INotificationService
    {
        void Initialize();

        void Post(Notification notification);

        void Cancel(int notificationId);

        void CancelAll();

        void ClearAll();

        void ClearApplicationIconBadge();
    }
}
