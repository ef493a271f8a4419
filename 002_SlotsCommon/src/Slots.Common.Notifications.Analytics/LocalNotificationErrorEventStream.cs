/*
 * Reports failures to schedule local notifications through the shared application-errors stream,
 * labelling each with the name of the LocalNotificationScheduleFailed event type and passing the
 * error text and exception object along.
 */
using Slots.Common.Analytics.EventStreaming;

namespace Slots.Common.Notifications.Analytics
{
    public class LocalNotificationErrorEventStream : ApplicationErrorsEventStreamBase, ILocalNotificationErrorEventStream
    {
        public LocalNotificationErrorEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void ScheduleLocalNotificationError(string error, object ex)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.LocalNotificationScheduleFailed.ToString(), error,
                ex);
        }
    }
}
