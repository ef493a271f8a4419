/*
 * Logs a feature error with its game error type, a description and extra data, optionally through
 * a given logger.
 */
using XLog;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IFeaturesErrorsEventStream
    {
        void LogFeatureError(GameErrorsEventType eventType, string errorDescription, object additionalData, Logger logger = null);
    }
}
