using System;

/// <summary>
/// The wall clock: seconds since the Unix epoch, and the time as text.
/// </summary>
public class TimeUtil
{
    private static TimeUtil s_Singleton = new TimeUtil();

    public static TimeUtil Get()
    {
        return s_Singleton;
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC, in local time when local is true.
    /// </summary>
    public double NowSeconds(bool local)
    {
        DateTime now = local ? DateTime.Now : DateTime.UtcNow;
        return (now - new DateTime(1970, 1, 1)).TotalSeconds;
    }

    public string NowToString(string format)
    {
        return DateTime.Now.ToString(format);
    }
}
