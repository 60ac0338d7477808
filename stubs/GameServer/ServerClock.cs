// Stands in for the game's server: its clock and the two ways its answers write a date (ISO 8601, and
// milliseconds since the epoch as the game's TimeTracker.ConvertServerDate reads them).
using System;
using System.Globalization;

namespace Lorrorio.GameServer
{
    public class ServerClock
    {
        private static readonly DateTime kEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private Func<DateTime> _now = () => DateTime.UtcNow;

        /// <summary>
        /// The source of the current time (UTC); the system clock unless a test sets another.
        /// </summary>
        public Func<DateTime> Source
        {
            get { return _now; }
            set { _now = value ?? (() => DateTime.UtcNow); }
        }

        public DateTime Now
        {
            get { return DateTime.SpecifyKind(_now(), DateTimeKind.Utc); }
        }

        public static double ToMilliseconds(DateTime time)
        {
            return (DateTime.SpecifyKind(time, DateTimeKind.Utc) - kEpoch).TotalMilliseconds;
        }

        public static DateTime FromMilliseconds(double milliseconds)
        {
            return kEpoch.AddMilliseconds(milliseconds);
        }

        public static string ToIso(DateTime time)
        {
            return DateTime.SpecifyKind(time, DateTimeKind.Utc).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
        }
    }
}
