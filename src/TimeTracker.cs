using System;
using System.Globalization;

/// <summary>
/// Keeps the game's clock in step with the server's. ServerTime is the device clock moved by the
/// offset measured at the last UpdateServerTime, so it keeps running between server answers;
/// until the first answer the offset is zero. All times are UTC.
/// </summary>
public class TimeTracker : IndestructibleSingletonBehaviour<TimeTracker>
{
    private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private TimeSpan _serverOffset = TimeSpan.Zero;

    public DateTime ClientTime
    {
        get { return DateTime.UtcNow; }
    }

    public DateTime ServerTime
    {
        get { return ClientTime + _serverOffset; }
    }

    /// <summary>
    /// Server dates are milliseconds since the Unix epoch.
    /// </summary>
    public static DateTime ConvertServerDate(double serverDate)
    {
        return _epoch.AddMilliseconds(serverDate);
    }

    /// <summary>
    /// Takes the server's ISO 8601 date (as in the DateISO of its answers). Returns false, and
    /// keeps the previous offset, for a date that does not parse.
    /// </summary>
    public bool UpdateServerTime(string serverDateIso)
    {
        DateTime serverTime;
        if (string.IsNullOrEmpty(serverDateIso) ||
            !DateTime.TryParse(serverDateIso, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out serverTime))
        {
            return false;
        }

        _serverOffset = serverTime - ClientTime;
        return true;
    }
}
