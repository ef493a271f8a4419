/*
 * Works out at startup whether the app is a fresh install or runs a version other than the last
 * one stored, and records the current version. All of the work happens in the constructor, which
 * writes to storage, so a second instance built in the same run sees the new version and reports
 * no update.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common
{
    public class VersionUpdateStatus
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(VersionUpdateStatus));
        private const string LastAppVersionStorageKey = "LastAppVersion";

        public bool WasUpdated { get; }
        public bool NewInstall { get; }
        public AppStartType AppStartType { get; }
        public string LastStoredAppVersion { get; }

        public VersionUpdateStatus(IKeyValueStorage keyValueStorage, string currentVersion)
        {
            NewInstall = !keyValueStorage.Contains(LastAppVersionStorageKey);
            AppStartType = NewInstall
                ? AppStartType.NewInstall
                : AppStartType.Regular;

            // On any mismatch the code below marks an update and stores currentVersion; for a new
            // install AppStartType stays NewInstall rather than NewVersion.
            LastStoredAppVersion = keyValueStorage.Get(LastAppVersionStorageKey, string.Empty);
            if (string.Equals(LastStoredAppVersion, currentVersion))
            {
                return;
            }

            Log.Info($"User updated version from {LastStoredAppVersion} to {currentVersion}");
            WasUpdated = true;
            AppStartType = NewInstall
                ? AppStartType.NewInstall
                : AppStartType.NewVersion;

            keyValueStorage.Put(LastAppVersionStorageKey, currentVersion);
        }

        public void ExecuteActionIfVersionWasUpdated(System.Action action)
        {
            if (WasUpdated
                && action != null)
            {
                action();
            }
        }
    }
}
