// Stand-in for the Plugin.LocalNotifications library (not served by the package registry). The
// phone's notification service is a device: the scheduled notifications are kept here, pending.
using System;
using System.Collections.Generic;

namespace Plugin.LocalNotifications
{
    public class CrossLocalNotifications
    {
        public static LocalNotifications Current { get; } = new LocalNotifications();
    }

    public class LocalNotifications
    {
        public Dictionary<int, PendingNotification> Pending { get; } = new Dictionary<int, PendingNotification>();

        // A notification with the same id replaces the earlier one.
        public void Show(string title, string body, int id, DateTime notifyTime)
        {
            Pending[id] = new PendingNotification { Title = title, Body = body, NotifyTime = notifyTime };
        }

        public void Cancel(int id)
        {
            Pending.Remove(id);
        }
    }

    public class PendingNotification
    {
        public string Title { get; set; }
        public string Body { get; set; }
        public DateTime NotifyTime { get; set; }
    }
}
