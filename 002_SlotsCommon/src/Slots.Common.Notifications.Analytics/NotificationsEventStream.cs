/*
 * Writes notification tracking events to the event stream, each tagged with its source: "local",
 * "push" or "other".
 */
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Notifications.Analytics
{
    public class NotificationsEventStream
    {
        private readonly IEventStream _eventStream;

        public NotificationsEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void LocalNotificationTracking(string value, string additionalData)
        {
            // A local event with a null or empty value is dropped, whereas push and other events
            // are written whatever their value.
            if (!string.IsNullOrEmpty(value))
            {
                _eventStream.Write(
                    EsEventsInternal.NotificationTracking("local", value, additionalData));
            }
        }

        public void PushNotificationTracking(string value)
        {
            // Push events never carry additional data.
            _eventStream.Write(EsEventsInternal.NotificationTracking(
                "push", value, null));
        }

        public void OtherNotificationTracking(string value, string additionalData)
        {
            _eventStream.Write(
                EsEventsInternal.NotificationTracking("other", value, additionalData));
        }
    }
}
