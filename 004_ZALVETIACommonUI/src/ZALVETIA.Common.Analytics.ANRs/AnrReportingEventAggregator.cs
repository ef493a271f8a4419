using Core.Events;

namespace ZALVETIA.Common.Analytics.ANRs
{
    /// <summary>
    /// ANR reporting's events, shared by the platform's ANR handler and those who show or count ANRs:
    /// the ANRs of the previous session, raised as they are reported (kept for late subscribers).
    /// </summary>
    public class AnrReportingEventAggregator
    {
        public static AnrReportingEventAggregator SharedInstance { get; } = new AnrReportingEventAggregator();

        public readonly HistoricalEventSource<AnrModel> AnrOccurredInPreviousSession = new HistoricalEventSource<AnrModel>();
    }
}
