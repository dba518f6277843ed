/*
 * Runs callbacks after an interval through a list of timers. A hidden Driver on an object kept
 * across scenes ticks the list every frame. Add makes that object on its first use, and Remove
 * drops every timer that holds the given callback.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls back after an interval, a number of times (0: every frame for ever, with interval 0),
/// driven by the frames of a kept object.
/// </summary>
public static class KJTime
{
    public enum TimeSpaceType { System, Game }

    class Timer
    {
        public TimeSpaceType space;
        public PELVODEX.VoidDelegate callback;
        public float interval, elapsed;
        public int repeatCount, done;
    }

    class Driver : MonoBehaviour
    {
        void Update() { Tick(); }
    }

    static readonly List<Timer> timers = new List<Timer>();
    static Driver driver;

    public static void Add(TimeSpaceType space, PELVODEX.VoidDelegate callback, float interval, int repeatCount)
    {
        if (!driver)
        {
            GameObject parent = new GameObject("KJTime");
            Object.DontDestroyOnLoad(parent);
            driver = parent.AddComponent<Driver>();
        }
        timers.Add(new Timer { space = space, callback = callback, interval = interval, repeatCount = repeatCount });
    }

    public static void Remove(PELVODEX.VoidDelegate callback)
    {
        timers.RemoveAll(t => t.callback == callback);
    }

    static void Tick()
    {
        // The loop works on a copy, so callbacks may add or remove timers while it runs.
        foreach (Timer timer in timers.ToArray())
        {
            // System time is unscaled, so it keeps counting while the time scale is 0; Game time
            // follows the scaled time.
            timer.elapsed += timer.space == TimeSpaceType.System ? Time.unscaledDeltaTime : Time.deltaTime;
            if (timer.elapsed < timer.interval)
                continue;
            // Any time past the interval is dropped rather than carried over.
            timer.elapsed = 0;
            timer.done++;
            // The timer is removed before its last callback; with repeatCount 3 it goes on the
            // third firing. A count of 0 or less never ends.
            if (timer.repeatCount > 0 && timer.done >= timer.repeatCount)
                timers.Remove(timer);
            timer.callback();
        }
    }
}
