using System;

namespace ZALVETIA.Common.Analytics.ANRs.Settings
{
    /// <summary>
    /// How ANRs are watched for and reported.
    /// </summary>
    public interface IAnrReportingSettings
    {
        bool IsEnabled { get; }

        /// <summary>How long the UI thread may not answer before it counts as an ANR.</summary>
        TimeSpan TimeToWait { get; }

        bool UseDaemonThread { get; }

        bool ShouldAttachClientLogsToAnr { get; }

        int AttachedClientLogsMaxSymbolsCount { get; }

        bool ShouldReportClientLogsSeparately { get; }

        bool ShouldReportFromBackgroundThread { get; }
    }
}
