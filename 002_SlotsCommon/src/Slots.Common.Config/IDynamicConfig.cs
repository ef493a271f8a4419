/*
 * Typed lookups into dynamic config values, addressed by key path.
 */
using System;

namespace Slots.Common.Config
{
    public interface IDynamicConfig
    {
        T GetValueSafe<T>(string keyPath);
        T GetValue<T>(string keyPath);
        string StageName { get; set; }
        string ConfigVersion { get; }
        /// <summary>
        /// The default format reads days:hours:minutes, so "01:02:30" is 1 day, 2 hours and 30
        /// minutes.
        /// </summary>
        TimeSpan GetTimeSpan(string keyPath, string format = "dd\\:hh\\:mm");
        TimeSpan? TryGetTimeSpan(string keyPath, string format = "dd\\:hh\\:mm");
    }
}
