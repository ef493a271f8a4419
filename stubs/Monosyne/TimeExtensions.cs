// Stand-in for the Monosyne engine's time extensions (Monosyne.Ext): a server timestamp in milliseconds
// since the Unix epoch as a UTC DateTime.
using System;

namespace Monosyne.Ext
{
    public static class TimeExtensions
    {
        public static DateTime ToDateTime(this long unixTimeMilliseconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(unixTimeMilliseconds).UtcDateTime;
        }
    }
}
