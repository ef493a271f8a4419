/*
 * Turns ad video lifecycle callbacks into event-stream records. Each method builds one event
 * through EsEvents and writes it to the injected stream, and the class keeps no state besides that
 * stream.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class AdsEventStream: IAdsEventStream
    {
        private readonly IEventStream _eventStream;

        public AdsEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void ReportVideoStarted(string tranKey)
        {
            _eventStream.Write(EsEvents.AdsVideoStarted(tranKey));
        }

        public void ReportVideoRewarded(string tranKey, AdsRewardSource adsRewardSource, int timeMs)
        {
            // The reward source is sent as its enum member name, so renaming a member changes the
            // reported value.
            _eventStream.Write(EsEvents.AdsVideoRewarded(tranKey, adsRewardSource.ToString(), timeMs));
        }

        public void ReportVideoFailed(string tranKey)
        {
            _eventStream.Write(EsEvents.AdsVideoFailed(tranKey));
        }
    }
}
