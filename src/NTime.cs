using System;

/// <summary>Formats a time in seconds for the timers' texts.</summary>
public static class NTime
{
    /// <summary>Hours, minutes and seconds in the given number format, e.g. "#00:00:00": 3725 gives "01:02:05".</summary>
    public static string FloatToTime(float seconds, string format)
    {
        int total = (int)seconds;
        return (total / 3600 * 10000 + total % 3600 / 60 * 100 + total % 60).ToString(format);
    }
}
