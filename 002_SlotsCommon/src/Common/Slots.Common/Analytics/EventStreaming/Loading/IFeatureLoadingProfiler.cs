/*
 * Starts profiling a feature's loading, with optional extra data, and returns a disposable
 * profiling unit that can also be canceled.
 */
using Slots.Common.Analytics.EventStreaming.Enums;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public interface IFeatureLoadingProfiler
    {
        LoadingProfiler.IProfilingUnit Profile(FeatureLoadingEventType featureLoadingEventType, string additionalData = null);
    }
}
