/*
 * Shared crash-report plumbing for the platform handlers. It reads a trimmed git-info text from
 * asset storage and wraps a CrashPlatformInfo in a writer that stamps the crash time on each
 * write. It also drives CrashCollector.Current to delete stored crashes or send them in the
 * background. All state lives in static members or the CrashCollector singleton, and the delete
 * and send steps do nothing when no collector is current.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Core.Crashes;

using XLog;

namespace ZALVETIA.Common.Analytics.CrashSender
{
    /// <summary>
    /// What the platforms' crash handlers share: the platform info written into each crash, the build's git info
    /// from the assets, deleting the crashes of an older version, sending the stored crashes.
    /// </summary>
    public abstract class CrashHandlerBase
    {
        public const string GitInfoFileName = "gitinfo.txt";

        protected static readonly Logger Log = LogManager.Default.GetLogger("CrashHandler");

        /// <summary>
        /// Returns an empty string when the storage is null, the file is absent or reading throws
        /// (logged as a warning), so callers never get null.
        /// </summary>
        public static string GetGitInfo(Monosyne.Storage.IFileStorage assetsStorage)
        {
            try
            {
                if (assetsStorage == null || !assetsStorage.StreamExists(GitInfoFileName))
                    return string.Empty;

                using (var reader = new StreamReader(assetsStorage.OpenStream(GitInfoFileName)))
                {
                    return reader.ReadToEnd().Trim();
                }
            }
            catch (Exception e)
            {
                Log.Warn("Failed to read git info.", e);
                return string.Empty;
            }
        }

        protected static IPlatformInfoWriter InitializePlatformInfoWriter(CrashPlatformInfo crashPlatformInfo)
        {
            return new CrashPlatformInfoWriter(crashPlatformInfo);
        }

        protected static void DeleteCrashesFromPreviousVersion()
        {
            Log.Info("Version was updated: deleting crashes of the previous version.");
            CrashCollector.Current?.DeleteAll();
        }

        protected static void SendCrashes()
        {
            var crashCollector = CrashCollector.Current;
            if (crashCollector == null)
                return;

            // Fire-and-forget: the task is not kept, so the method returns before sending ends,
            // and the collector captured above is used even if Current changes meanwhile.
            Task.Run(async () =>
            {
                // The error handler is attached only while this send runs; the finally block
                // detaches it even when SendAsync throws.
                crashCollector.InternalExceptionOccured += OnCrashCollectorInternalExceptionOccured;
                try
                {
                    await crashCollector.SendAsync().ConfigureAwait(false);
                }
                finally
                {
                    crashCollector.InternalExceptionOccured -= OnCrashCollectorInternalExceptionOccured;
                }
            });
        }

        protected static void OnCrashCollectorInternalExceptionOccured(Exception exception)
        {
            Log.Error("Crash collector failed.", exception);
        }

        private sealed class CrashPlatformInfoWriter : IPlatformInfoWriter
        {
            private readonly CrashPlatformInfo _crashPlatformInfo;

            public CrashPlatformInfoWriter(CrashPlatformInfo crashPlatformInfo)
            {
                _crashPlatformInfo = crashPlatformInfo;
            }

            public string Write()
            {
                // Stamps the shared CrashPlatformInfo object itself, so each Write records its own
                // UTC time and the object keeps the last one written.
                _crashPlatformInfo.CrashOccuredDate = DateTime.UtcNow;
                return _crashPlatformInfo.ToString();
            }
        }
    }
}
