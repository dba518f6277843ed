using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.SimpleAndroidNotifications;

/// <summary>
/// Countdown whose end time is kept in PlayerPrefs under keyTimmer as DateTime.ToBinary text, so it
/// carries on after a restart.
/// </summary>
public class NTimer : MonoBehaviour
{
    public Text timerText;
    public Button button;
    private DateTime timeNow;
    public String keyTimmer = string.Empty;
    private DateTime nextStopTime;
    private TimeSpan diffHour;
    private DateTime oldDateNextHour;
    private double f_timeLeft;//เวลารอตัวแปรคือวินาที
    private Action callBack;
    public GameObject[] DisableObject;
    public GameObject[] ActiveObject;
    public Text[] timerTextList;
    private string format = "#00:00:00";

    private bool isTimeStop;

    // Use this for initialization
    void Start()
    {
        CheckTimer();
    }

    /// <summary>
    /// Checks the stored end time without touching the UI, but still overwrites oldDateNextHour and
    /// nextStopTime.
    /// </summary>
    public bool CheckTimerRun()
    {
        long tCounter = Convert.ToInt64(PlayerPrefs.GetString(keyTimmer, "0")); //long   วันที่ในความจำ
        oldDateNextHour = DateTime.FromBinary(tCounter);
        nextStopTime = oldDateNextHour;
        if (oldDateNextHour.Ticks - DateTime.Now.Ticks > 0)
        {
            return true;
        }
        return false;

    }

    public void CheckTimer()
    {
        // A missing key gives "0", which reads back as DateTime.MinValue, always past, so no
        // countdown runs.
        long tCounter = Convert.ToInt64(PlayerPrefs.GetString(keyTimmer, "0")); //long   วันที่ในความจำ
        oldDateNextHour = DateTime.FromBinary(tCounter);
        nextStopTime = oldDateNextHour;
        if (oldDateNextHour.Ticks - DateTime.Now.Ticks > 0) //TimeตัดเวลาในปัจจุบันLong ลบ Long เอาความต่างเป็น Miliseconds ถ้ายังมากกว่า 0 คือยังไม่ถึง Timeที่ตั้งค่าเอาไว้
        {
            StartOldTimer();
        }
        else
        {
            TimeOut();
        }
    }

    public void StartOldTimer()
    {
        if (button != null) { button.interactable = false; }
        timerText.gameObject.SetActive(true);
        SetActiveTimerTextList(true);
        SetDisableObject(false);
        timeNow = DateTime.Now;
        diffHour = oldDateNextHour - timeNow;
        // Rebuilds the seconds left from the stored end time, e.g. an end 2 minutes ahead gives
        // 120.
        f_timeLeft = diffHour.TotalSeconds;
    }

    // Update is called once per frame
    void Update()
    {
        TimeLeft();
    }


    private void TimeLeft()
    {
        // Pausing freezes only the shown countdown. The stored end time does not move, so a
        // restart counts the paused time.
        if (isTimeStop) return;
        // Once this reaches zero it stays true. TimeOut hides the timer text and each start shows
        // it, so TimeOut and its callback run once per countdown.
        if (f_timeLeft <= 0) //นับถอยหลังถ้าถึง 0 คือหมดเวลา
        {
            if (timerText.gameObject.activeSelf) TimeOut();
        }
        else
        {
            // Time.deltaTime follows Time.timeScale, so changing it changes how fast this counts
            // down.
            f_timeLeft -= Time.deltaTime;
            timerText.text = NTime.FloatToTime((float)f_timeLeft, format);//แสดง Time 
            SettimeTextList(NTime.FloatToTime((float)f_timeLeft, format));
        }
    }

    /// <summary>
    /// Update does not run while paused, so the time spent away is subtracted on resume. Away 90 s
    /// with 300 s left gives 210 s. timeNow moves on to now, so the focus message of the same return
    /// does not subtract it again.
    /// </summary>
    void OnApplicationPause(bool isGamePause)
    {
        if (isGamePause)
        {
            timeNow = DateTime.Now; //ตอนออกแอพก็หยุด แล้วเก็บเวลา ปัจจุบัน เกมไม่ทำงาน เวลาหยุดไหม
        }
        else
        {
            f_timeLeft -= (DateTime.Now - timeNow).TotalSeconds;
            timeNow = DateTime.Now;
        }
    }

    /// <summary>
    /// The argument is true when focus is gained, so gaining focus subtracts the time since focus
    /// was lost, less what the pause message of the same return already subtracted.
    /// </summary>
    void OnApplicationFocus(bool isGamePause)
    {
        if (!isGamePause)
        {
            timeNow = DateTime.Now; //ตอนออกแอพก็หยุด แล้วเก็บเวลา ปัจจุบัน เกมไม่ทำงาน เวลาหยุดไหม
        }
        else
        {
            f_timeLeft -= (DateTime.Now - timeNow).TotalSeconds;
            timeNow = DateTime.Now;
        }
    }

    void OnApplicationQuit()
    {
        // A default DateTime gives 0 here, so nothing is written until a timer has a real end
        // time.
        if (nextStopTime.ToBinary() != 0)
        {
            PlayerPrefs.SetString(keyTimmer, nextStopTime.ToBinary().ToString()); //เก็บเวลาปัจจุบันลงเครื่องด้วย Long แทน Time จะได้ไม่ผิดพลาด
        }
    }

    void SettimeTextList(string timetext)
    {
        for (int i = 0; i < timerTextList.Length; i++)
        {
            timerTextList[i].text = NTime.FloatToTime((float)f_timeLeft, format);
        }
    }

    void SetActiveTimerTextList(bool isActive)
    {
        for (int i = 0; i < timerTextList.Length; i++)
        {
            timerTextList[i].gameObject.SetActive(isActive);
        }
    }

    /// <summary>
    /// false hides DisableObject and shows ActiveObject. true does the reverse.
    /// </summary>
    void SetDisableObject(bool isActive)
    {
        for (int i = 0; i < DisableObject.Length; i++)
        {
            DisableObject[i].SetActive(isActive);
        }
        for (int i = 0; i < ActiveObject.Length; i++)
        {
            ActiveObject[i].SetActive(!isActive);
        }
    }


    /// <summary>
    /// An empty format keeps the current one. For min = 5 the end time is now plus 5 minutes and
    /// f_timeLeft is 300.
    /// </summary>
    public void StartTimer(int min, Action callback = null, string format = "")
    {
        if (format != string.Empty)
        {
            this.format = format;
        }
        if (button != null) { button.interactable = false; }
        callBack = callback;
        SetDisableObject(false);
        timerText.gameObject.SetActive(true);
        SetActiveTimerTextList(true);
        timeNow = DateTime.Now;
        nextStopTime = timeNow.AddMinutes(min); //เวลาปัจจุบันlong บวกนาที = เวลาล่าสุด
        PlayerPrefs.SetString(keyTimmer, nextStopTime.ToBinary().ToString()); //เก็บเวลาปัจจุบันลงเครื่องด้วย Long แทน Time จะได้ไม่ผิดพลาด
        print("Save time " + nextStopTime);
        diffHour = nextStopTime - timeNow;
        f_timeLeft = diffHour.TotalSeconds;
    }

    /// <summary>
    /// Same as StartTimer, but the length is given in seconds.
    /// </summary>
    public void StartTimerSeconds(int seconds, Action callback = null, string format = "")
    {
        if (format != string.Empty)
        {
            this.format = format;
        }
        if (button != null) { button.interactable = false; }
        callBack = callback;
        SetDisableObject(false);
        timerText.gameObject.SetActive(true);
        SetActiveTimerTextList(true);
        timeNow = DateTime.Now;
        nextStopTime = timeNow.AddSeconds(seconds); //เวลาปัจจุบันlong บวกวินาที = เวลาล่าสุด
        PlayerPrefs.SetString(keyTimmer, nextStopTime.ToBinary().ToString()); //เก็บเวลาปัจจุบันลงเครื่องด้วย Long แทน Time จะได้ไม่ผิดพลาด
        print("Save time " + nextStopTime);
        diffHour = nextStopTime - timeNow;
        f_timeLeft = diffHour.TotalSeconds;
    }

    /// <summary>
    /// This overload leaves format and callBack as they are, so a callback from an earlier start
    /// still fires at timeout.
    /// </summary>
    public void StartTimer(int min)
    {
        if (format != string.Empty)
        {
            format = format;
        }
        if (button != null) { button.interactable = false; }
        SetDisableObject(false);
        timerText.gameObject.SetActive(true);
        SetActiveTimerTextList(true);
        timeNow = DateTime.Now;
        nextStopTime = timeNow.AddMinutes(min); //เวลาปัจจุบันlong บวกนาที = เวลาล่าสุด
        PlayerPrefs.SetString(keyTimmer, nextStopTime.ToBinary().ToString()); //เก็บเวลาปัจจุบันลงเครื่องด้วย Long แทน Time จะได้ไม่ผิดพลาด
        print("Save time " + nextStopTime);
        diffHour = nextStopTime - timeNow;
        f_timeLeft = diffHour.TotalSeconds;
    }

    /// <summary>
    /// Turns the button back on, shows DisableObject and hides every timer text.
    /// </summary>
    public void TimeOut()
    {
        if (callBack != null) callBack();
        if (button != null) { button.interactable = true; }
        SetDisableObject(true);
        timerText.gameObject.SetActive(false);
        SetActiveTimerTextList(false);
    }

    public void StopTime()
    {
        isTimeStop = true;
    }

    public void ResumeTime()
    {
        isTimeStop = false;
    }

    private void ScheduleNotificationForiOSWithMessage(string text, DateTime fireDate)
    {
    }
}
