/*
 * Wraps one running measurement. On Dispose it stops the measurement and sends its timing for one
 * feature, unless Cancel was called first.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using static Core.Utils.StopwatchHelper;
using XLog;

namespace Slots.Common.Analytics.EventStreaming.Loading.LoadingProfiler
{
    public class ProfilingUnit : IProfilingUnit
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ProfilingUnit");

        private readonly FeatureLoadingEventType _feature;
        private readonly string _additionalData;
        private readonly Measurement _measurement;
        private readonly IFeaturesPerformanceEventStream _featuresPerformanceEventStream;

        private bool _isCanceled;
        private bool _isResultSent;


        public ProfilingUnit(
            FeatureLoadingEventType feature,
            string additionalData,
            Measurement measurement,
            IFeaturesPerformanceEventStream featuresPerformanceEventStream)
        {
            _feature = feature;
            _additionalData = additionalData;
            _measurement = measurement;
            _featuresPerformanceEventStream = featuresPerformanceEventStream;
            _isResultSent = false;
        }

        public void Cancel()
        {
            // Only suppresses sending; the measurement keeps running until Dispose.
            _isCanceled = true;
            Log.Warn($"Profiling for feature {_feature} was terminated.");
        }

        public void Dispose()
        {
            // The measurement is disposed before Timing is read, so the reported value covers the
            // whole span up to this call.
            _measurement.Dispose();

            // _isResultSent limits repeated Dispose calls to one send. A Cancel that arrives after
            // the first Dispose cannot withdraw a result already sent.
            if (!_isCanceled && !_isResultSent)
            {
                _featuresPerformanceEventStream.SendFeatureLoadingTime(_feature, _measurement.Timing, _additionalData);
                _isResultSent = true;
            }
        }
    }
}
