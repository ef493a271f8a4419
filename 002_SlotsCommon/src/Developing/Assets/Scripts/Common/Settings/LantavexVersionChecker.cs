/*
 * Compares version strings with System.Version: the result is true only when the minimum parses
 * and is less than or equal to the current version, so an unparsable current version yields false.
 */
using System;

namespace Slots.Common.Settings
{
    public class LantavexVersionChecker : ILantavexVersionChecker
    {
        public bool CheckVersion(string minVersion, string currentVersion)
        {
            Version.TryParse(minVersion, out var minAppVersion);
            Version.TryParse(currentVersion, out var appVersion);

            return minAppVersion != null && minAppVersion <= appVersion;
        }
    }
}
