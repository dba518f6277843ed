// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications): a scheduled
// notification is printed and kept in NotificationManager.Scheduled; nothing is posted.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Star }

    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public bool Sound;
        public bool Vibrate;
        public bool Light;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        /// <summary>The notifications scheduled and not cancelled, in the order they were sent.</summary>
        public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();

        public static void SendCustom(NotificationParams notificationParams)
        {
            Scheduled.Add(notificationParams);
            Debug.Log("Notification scheduled: \"" + notificationParams.Title + "\" \"" + notificationParams.Message
                + "\" in " + notificationParams.Delay);
        }

        public static void CancelAll() { Scheduled.Clear(); }
    }
}
