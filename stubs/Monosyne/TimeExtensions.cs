// Stand-in for the engine's time extensions (Monosyne.Ext): a server time in milliseconds since the Unix epoch as
// a UTC DateTime.
using System;

namespace Monosyne.Ext
{
    public static class TimeExtensions
    {
        public static DateTime ToDateTime(this long unixTimeMilliseconds) =>
            DateTimeOffset.FromUnixTimeMilliseconds(unixTimeMilliseconds).UtcDateTime;
    }
}
