using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lorrorio.LocalNotifications
{
    /// <summary>
    /// The game's local notifications: each posted one is scheduled for its delay from the moment
    /// of posting (repeating at its interval when it has one) and counts as delivered once due,
    /// adding its badge number to the application icon's badge. Ids are the player's to choose;
    /// posting an id again replaces the earlier notification.
    /// </summary>
    public class NotificationService : INotificationService
    {
        private static readonly NotificationService _instance = new NotificationService();

        private readonly Dictionary<int, Notification> _scheduled = new Dictionary<int, Notification>();
        private readonly Dictionary<int, DateTime> _dueTimes = new Dictionary<int, DateTime>();
        private readonly List<Notification> _delivered = new List<Notification>();
        private int _iconBadgeNumber;
        private bool _initialized;

        public static NotificationService Instance
        {
            get
            {
                _instance.Initialize();
                return _instance;
            }
        }

        public void Initialize()
        {
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            _scheduled.Clear();
            _dueTimes.Clear();
            _delivered.Clear();
            _iconBadgeNumber = 0;
        }

        public void Post(Notification notification)
        {
            Deliver();
            _scheduled[notification.Id] = notification;
            _dueTimes[notification.Id] = DateTime.UtcNow.AddSeconds(Math.Max(notification.Delay, 0));
            Debug.Log(string.Format("[NotificationService] Scheduled ({0}) \"{1}\" in {2} s.", notification.Id, notification.Title, notification.Delay));
        }

        public void Cancel(int notificationId)
        {
            Deliver();
            _scheduled.Remove(notificationId);
            _dueTimes.Remove(notificationId);
        }

        public void CancelAll()
        {
            Deliver();
            _scheduled.Clear();
            _dueTimes.Clear();
        }

        /// <summary>
        /// Removes the delivered notifications; the scheduled ones stay.
        /// </summary>
        public void ClearAll()
        {
            Deliver();
            _delivered.Clear();
        }

        public void ClearApplicationIconBadge()
        {
            Deliver();
            _iconBadgeNumber = 0;
        }

        /// <summary>
        /// Moves the notifications that are due to the delivered ones; a repeating one is
        /// scheduled again one interval later, once per interval elapsed.
        /// </summary>
        private void Deliver()
        {
            DateTime now = DateTime.UtcNow;
            foreach (int id in _dueTimes.Where(pair => pair.Value <= now).Select(pair => pair.Key).ToList())
            {
                Notification notification = _scheduled[id];
                DateTime due = _dueTimes[id];
                do
                {
                    _delivered.Add(notification);
                    _iconBadgeNumber += notification.IconBadgeNumber;
                    due = due.AddSeconds(notification.RepeatInterval);
                }
                while (notification.RepeatInterval > 0 && due <= now);

                if (notification.RepeatInterval > 0)
                {
                    _dueTimes[id] = due;
                }
                else
                {
                    _scheduled.Remove(id);
                    _dueTimes.Remove(id);
                }
            }
        }
    }
}
