/*
 * Turns feature loading timings into EsEvents events and writes them to the injected stream, using
 * the enum value's name as the feature name.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class FeaturesLoadingEventStream : IFeaturesPerformanceEventStream
    {
        private readonly IEventStream _eventStream;

        public FeaturesLoadingEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void SendFeatureLoadingTime(FeatureLoadingEventType feature, long timeElapsedMs,
            string additionalData = null)
        {
            _eventStream.Write(EsEvents.FeatureLoadingTime(feature.ToString(), timeElapsedMs, additionalData));
        }

        /// <summary>
        /// Sends both the part's own duration and the overall elapsed time.
        /// </summary>
        public void SendFeaturePartLoadingTime(FeatureLoadingEventType feature, string partName, long timeElapsedMs, long partDurationMs,
            string additionalData = null)
        {
            // EsEvents.FeaturePartLoadingTime takes the part name and part duration first, then
            // the feature name and elapsed time, so both longs must stay in this order.
            _eventStream.Write(EsEvents.FeaturePartLoadingTime(partName, partDurationMs, feature.ToString(),
                timeElapsedMs, additionalData));
        }
    }
}
