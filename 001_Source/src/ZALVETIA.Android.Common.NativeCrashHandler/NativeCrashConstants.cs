/*
 * Assembly-internal names for the platform-info and session-info JSON files and the logcat log,
 * plus the file extension used for minidumps.
 */
namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
    internal static class NativeCrashConstants
    {
        public const string PlatformInfoFileName = "platform-info.json";
        public const string SessionInfoFileName = "session-info.json";
        public const string LogcatFileName = "logcat.log";
        public const string MinidumpFileExtension = ".dmp";
    }
}
