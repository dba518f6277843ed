using System;
using UnityEngine;

/// <summary>
/// Today's energy missions: the energy used today and whether it ran down to zero, kept for the day
/// they happened on, and the badge that shows a mission is done.
/// </summary>
public class DailyMissionController : MonoBehaviour
{
    public static DailyMissionController instance;

    public GameObject notification;
    public int energyMission = 50;

    void Awake()
    {
        instance = this;
    }

    static string Today { get { return DateTime.Today.ToString("yyyyMMdd"); } }

    public void UpdateMissionProgress()
    {
        if (PlayerPrefs.GetString("DailyMissionDay") != Today)
        {
            PlayerPrefs.SetString("DailyMissionDay", Today);
            PlayerPrefs.SetInt("EnergyUsedToday", 0);
            PlayerPrefs.SetInt("DropEnergyToZeroToday", 0);
        }
        PlayerPrefs.SetInt("EnergyUsedToday", Math.Max(PlayerPrefs.GetInt("EnergyUsedToday", 0), Constants.energyUsedToday));
        PlayerPrefs.SetInt("DropEnergyToZeroToday", Math.Max(PlayerPrefs.GetInt("DropEnergyToZeroToday", 0), Constants.isDropEngineToZeroToday));
    }

    public void UpdateNotification()
    {
        bool done = PlayerPrefs.GetString("DailyMissionDay") == Today
            && (PlayerPrefs.GetInt("EnergyUsedToday", 0) >= energyMission || PlayerPrefs.GetInt("DropEnergyToZeroToday", 0) == 1);
        notification.SetActive(done);
    }
}
