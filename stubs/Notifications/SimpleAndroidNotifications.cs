// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications): keeps and prints the scheduled notifications.
using System;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        static int lastId;
        static readonly System.Collections.Generic.List<string> scheduled = new System.Collections.Generic.List<string>();

        /// <summary>
        /// The icon and its color are ignored, and nothing reaches the Android notification system.
        /// </summary>
        public static int SendWithAppIcon(TimeSpan delay, string title, string message, UnityEngine.Color smallIconColor, NotificationIcon smallIcon)
        {
            scheduled.Add(title + ": " + message);
            UnityEngine.Debug.Log("Notification " + ++lastId + " scheduled: " + title + ": " + message + " (in " + delay + ")");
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
