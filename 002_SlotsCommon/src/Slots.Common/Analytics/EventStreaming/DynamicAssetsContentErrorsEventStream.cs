/*
 * Reports dynamic asset errors through the shared application error tracking, with a suffix added
 * to the event type.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class DynamicAssetsContentErrorsEventStream : ApplicationErrorsEventStreamBase, IDynamicAssetsContentErrorsEventStream
    {
        public DynamicAssetsContentErrorsEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void LogAssetError(ApplicationErrorsEventType eventType, string errorDescription, object additionalData)
        {
            // The enum value is converted to its name before the suffix is appended, so a member
            // named X is sent as "X_DynamicAssetError".
            ApplicationErrorsTracking(eventType + "_DynamicAssetError", errorDescription, additionalData);
        }
    }
}
