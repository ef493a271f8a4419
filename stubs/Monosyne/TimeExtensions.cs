// Stand-in for the engine's time extensions (Monosyne.Ext): a server time in milliseconds since the Unix epoch as
// a UTC DateTime, and back.
using System;

namespace Monosyne.Ext
{
    public static class TimeExtensions
    {
        public static DateTime ToDateTime(this long unixTimeMilliseconds) =>
            DateTimeOffset.FromUnixTimeMilliseconds(unixTimeMilliseconds).UtcDateTime;

        /// <summary>A UTC time as milliseconds since the Unix epoch.</summary>
        public static long ToUnixTimeTotalMilliseconds(this DateTime time) =>
            (long)(time.ToUniversalTime() - DateTime.UnixEpoch).TotalMilliseconds;
    }
}
