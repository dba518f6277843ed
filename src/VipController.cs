using System;
using UnityEngine;

/// <summary>
/// The VIP card: scores count double for a VIP, and the menu shows how long the VIP lasts. It also
/// keeps the x2 gold bought in the shop: its time left is taken back at start and counted down.
/// </summary>
public class VipController : MonoBehaviour
{
    public static VipController instance;

    public int x2Score { get { return Constants.GetVip() != 0 ? 2 : 1; } }

    void Awake()
    {
        if (Singleton<VipController>.Keep(ref instance, this))
            Constants.LoadTimeX2Coin();
    }

    void Update()
    {
        Constants.CountTimeX2Coin(Time.unscaledDeltaTime);
    }

    /// <summary>The time left of the VIP, kept as its end in PlayerPrefs "TimeVip" (ticks).</summary>
    public void SetTextTime()
    {
        long end;
        long.TryParse(PlayerPrefs.GetString("TimeVip", "0"), out end);
        TimeSpan left = new DateTime(Math.Max(end, DateTime.Now.Ticks)) - DateTime.Now;
        MenuEventListener.instance.timeCountVip.text = string.Format("{0} days {1:00}:{2:00}:{3:00}", left.Days, left.Hours, left.Minutes, left.Seconds);
    }
}
