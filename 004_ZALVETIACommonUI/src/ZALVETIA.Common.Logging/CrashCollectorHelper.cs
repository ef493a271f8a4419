using Core.Crashes;

namespace ZALVETIA.Common.Logging
{
    /// <summary>
    /// Puts the user into the crash reports: the id of the user who logged in last (the login keeps it here), so
    /// a crash before this session's login is still the user's.
    /// </summary>
    public static class CrashCollectorHelper
    {
        public static string LastLoginUserId { get; set; }

        public static void SetLastLoginUserId()
        {
            if (CrashCollector.Current != null && !string.IsNullOrEmpty(LastLoginUserId))
                CrashCollector.Current.UserId = LastLoginUserId;
        }
    }
}
