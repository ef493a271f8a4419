using System;

namespace ZALVETIA.Common.Analytics.ANRs.Settings
{
    /// <summary>
    /// The ANR reporting the app starts with: on, an ANR after Android's own 5 seconds without an answer of the
    /// UI thread, watched from a daemon thread, reported from a background thread with the tail of the client log.
    /// </summary>
    public class AnrReportingSettings : IAnrReportingSettings
    {
        public bool IsEnabled { get; set; } = true;

        public TimeSpan TimeToWait { get; set; } = TimeSpan.FromSeconds(5);

        public bool UseDaemonThread { get; set; } = true;

        public bool ShouldAttachClientLogsToAnr { get; set; } = true;

        public int AttachedClientLogsMaxSymbolsCount { get; set; } = 20000;

        public bool ShouldReportClientLogsSeparately { get; set; }

        public bool ShouldReportFromBackgroundThread { get; set; } = true;
    }
}
