/*
 * Starts a named stopwatch measurement for a feature-loading step and hands it to a ProfilingUnit,
 * which reports the elapsed time to the features performance stream when disposed.
 */
using Core.Utils;
using JetBrains.Annotations;
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Loading.LoadingProfiler;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public class FeatureLoadingProfiler : IFeatureLoadingProfiler
    {
        private readonly IFeaturesPerformanceEventStream _featuresPerformanceEventStream;

        public FeatureLoadingProfiler(IFeaturesPerformanceEventStream featuresPerformanceEventStream)
        {
            _featuresPerformanceEventStream = featuresPerformanceEventStream;
        }

        /// <summary>
        /// The returned unit is the only handle that stops the measurement and sends the result, so
        /// discarding it loses the timing.
        /// </summary>
        [MustUseReturnValue]
        public IProfilingUnit Profile(FeatureLoadingEventType featureLoadingEventType, string additionalData = null)
        {
            var measurement = StopwatchHelper.Profile($"Loading {featureLoadingEventType}");
            return new ProfilingUnit(
                featureLoadingEventType,
                additionalData,
                measurement,
                _featuresPerformanceEventStream);
        }
    }
}
