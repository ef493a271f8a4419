/*
 * Writes the started, succeeded and failed stages of a CCPA popup impression as EsEvents events to
 * the injected stream, one event per call.
 */
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class TailoredAdsEventStream : ITailoredAdsEventStream
    {
        private readonly IEventStream _eventStream;

        public TailoredAdsEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void ReportImpressionStarted()
        {
            _eventStream.Write(EsEvents.CcpaPopupImpressionStarted());
        }

        /// <summary>
        /// The result string is passed unchanged, and it is the only stage that carries data.
        /// </summary>
        public void ReportImpressionSuccess(string result)
        {
            _eventStream.Write(EsEvents.CcpaPopupImpressionSuccess(result));
        }

        public void ReportImpressionFailed()
        {
            _eventStream.Write(EsEvents.CcpaPopupImpressionFailed());
        }
    }
}
