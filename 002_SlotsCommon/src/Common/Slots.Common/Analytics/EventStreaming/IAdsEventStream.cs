/*
 * Reports the steps of a rewarded video ad, keyed by a transaction key: its start, its failure, or
 * its reward with the reward's source and a time in milliseconds.
 */
using Slots.Common.Analytics.EventStreaming.Enums;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IAdsEventStream
    {
        void ReportVideoRewarded(string tranKey, AdsRewardSource adsRewardSource, int timeMs);
        void ReportVideoStarted(string tranKey);
        void ReportVideoFailed(string tranKey);
    }
}
