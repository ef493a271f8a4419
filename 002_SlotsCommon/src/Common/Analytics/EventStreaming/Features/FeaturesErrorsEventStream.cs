/*
 * Logs feature errors to an optional logger and then hands them to the error tracking inherited
 * from ApplicationErrorsEventStreamBase.
 */
using Monosyne.Ext;
using Core;
using XLog;

namespace Slots.Common.Analytics.EventStreaming
{
    public class FeaturesErrorsEventStream : ApplicationErrorsEventStreamBase, IFeaturesErrorsEventStream
    {
        public FeaturesErrorsEventStream(IEventStream eventStream)
            : base(eventStream)
        {
        }

        public void LogFeatureError(GameErrorsEventType eventType, string errorDescription, object additionalData,
            Logger logger = null)
        {
            // When the data is an AppException, the method returns early, so it neither logs nor
            // tracks.
            if (additionalData is AppException)
            {
                return;
            }

            // The data is appended after a newline only when it is non-null and its text passes
            // the IsNullOrEmpty check, because null makes the comparison with true false.
            logger?.Log(LogLevel.Error, errorDescription + (!additionalData?.ToString().IsNullOrEmpty() == true ?
                "\n" + additionalData : string.Empty));
            ApplicationErrorsTracking(eventType + "_FeaturesError", errorDescription, additionalData);
        }
    }
}
