/*
 * Reports a failure to initialize the upgrade button UI through the inherited error tracking.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public class UpgradeButtonErrorsEventStream : ApplicationErrorsEventStreamBase, IUpgradeButtonErrorsEventStream
    {
        public UpgradeButtonErrorsEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void UpgradeButtonUiInitializingFailed(string error, string exceptionMessage)
        {
            // The event name comes from UpgradeButtonInitializingError. The error is the
            // description and the exception message is the extra data.
            ApplicationErrorsTracking(ApplicationErrorsEventType.UpgradeButtonInitializingError.ToString(), error, exceptionMessage);
        }
    }
}
