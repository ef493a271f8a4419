/*
 * Sends feature loading times in milliseconds, either for a whole feature or for one named part of
 * it.
 */
using Slots.Common.Analytics.EventStreaming.Enums;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IFeaturesPerformanceEventStream
    {
        void SendFeatureLoadingTime(FeatureLoadingEventType feature, long timeElapsedMs, string additionalData = null);
        /// <summary>
        /// A part report carries both timeElapsedMs and the part's own partDurationMs as separate
        /// values.
        /// </summary>
        void SendFeaturePartLoadingTime(FeatureLoadingEventType feature, string partName, 
            long timeElapsedMs, long partDurationMs, string additionalData = null);
    }
}
