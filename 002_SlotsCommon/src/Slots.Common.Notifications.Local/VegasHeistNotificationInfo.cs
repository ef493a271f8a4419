/*
 * Supplies the fixed title and the single message text for the Vegas Heist local notification.
 */
namespace Slots.Common.Notifications.Local
{
    public class VegasHeistNotificationInfo : ILocalNotificationInfo
    {
        public LocalMessageType MessageType => LocalMessageType.VegasHeist;

        public string Title => "Vegas Heist";
   
        public string[] Messages { get; } = new[] { "Pull off the Heist before time runs out! Hurry Up" };
    }
}
