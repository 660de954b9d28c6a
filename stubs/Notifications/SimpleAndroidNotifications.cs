using System;
using System.Collections;
using System.Collections.Generic;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        public static int SendWithAppIcon(TimeSpan delay, string title, string message, UnityEngine.Color smallIconColor, NotificationIcon smallIcon) => throw null;
        public static void CancelAll() => throw null;
    }
    public enum NotificationIcon { BBLL }
}
