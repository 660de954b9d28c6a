// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications): keeps and prints the scheduled notifications.
using System;
using System.Collections.Generic;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        static int lastId;
        public static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();

        public static int SendWithAppIcon(TimeSpan delay, string title, string message, UnityEngine.Color smallIconColor, NotificationIcon smallIcon)
        {
            scheduled[++lastId] = title + ": " + message + " (in " + delay + ")";
            UnityEngine.Debug.Log("Notification " + lastId + " scheduled: " + scheduled[lastId]);
            return lastId;
        }

        public static void CancelAll()
        {
            scheduled.Clear();
            UnityEngine.Debug.Log("Notifications cancelled");
        }
    }
    public enum NotificationIcon { BBLL }
}
