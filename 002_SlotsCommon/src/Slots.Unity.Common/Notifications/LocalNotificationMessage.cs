/*
 * Carries the title and body text of a local notification.
 */
namespace Slots.Common.Notifications
{
    public class LocalNotificationMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
