/*
 * Reports a tailored ad impression starting, succeeding with a result string, or failing.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface ITailoredAdsEventStream
    {
        void ReportImpressionStarted();
        void ReportImpressionSuccess(string result);
        void ReportImpressionFailed();
    }
}
