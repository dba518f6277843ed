using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class NNofi : MonoBehaviour
{
    public string title = "ทายเนื้อคู่";
    public string msg = "มาดูดวงกันสิ อาจจะเจอเนื้อคู่วันนี้ก็ได้นะ";
    public int nextMin = 1440;

    void Start()
    {
        var nextTime = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("Nnofi", "0")));
        if (nextTime.Ticks < DateTime.Now.Ticks)
        {
            print("Set Nofi");
            ScheduleCustom(title, msg, nextMin);
            PlayerPrefs.SetString("Nnofi", DateTime.Now.AddMinutes(nextMin).ToBinary().ToString());
        }
    }

    public static void ScheduleCustom(string title, string msg, int nextMin)
    {
        var notificationParams = new NotificationParams
        {
            Id = Random.Range(0, int.MaxValue),
            Delay = TimeSpan.FromMinutes(nextMin),
            Title = title,
            Message = msg,
            Ticker = "Ticker",
            Sound = true,
            Vibrate = true,
            Light = true,
            SmallIcon = NotificationIcon.Star,
            SmallIconColor = new Color(0, 0.5f, 0),
            LargeIcon = "app_icon"
        };
        NotificationManager.CancelAll();
        NotificationManager.SendCustom(notificationParams);
    }

    private void ScheduleNotificationForiOSWithMessage(string text, DateTime fireDate)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
#if UNITY_IOS
            //Create new notification and set details
            UnityEngine.iOS.LocalNotification NewNotification = new UnityEngine.iOS.LocalNotification();
            NewNotification.fireDate = fireDate;
            NewNotification.alertBody = text;
            NewNotification.hasAction = true;
            NewNotification.soundName = UnityEngine.iOS.LocalNotification.defaultSoundName;
            NewNotification.applicationIconBadgeNumber = 1;
            UnityEngine.iOS.NotificationServices.PresentLocalNotificationNow(NewNotification);
#endif
        }
    }
}
