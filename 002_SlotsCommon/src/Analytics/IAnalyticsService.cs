/*
 * Declares an analytics sink that records screen views, events with an optional label and value,
 * timings, errors, exceptions and indexed variables.
 */
using System;

namespace Slots.Common.Analytics
{
    public interface IAnalyticsService
    {
        void LogScreen(string screen);

        void LogEvent(AnalyticsEvent aEvent);
        void LogEvent(AnalyticsEvent aEvent, string label);
        void LogEvent(AnalyticsEvent aEvent, string label, int value);

        void LogTiming(TimeSpan time, string category, string variable, string label);
        void LogError(string message);
        void LogException(Exception ex);

        void SetVariable(int index, string value);
        void ReportUserAgent();
    }
}
