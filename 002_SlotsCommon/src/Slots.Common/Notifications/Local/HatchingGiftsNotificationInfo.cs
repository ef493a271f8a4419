/*
 * Unlike the fixed-text notification infos, every member except the message type is settable, so
 * the title, messages, timing, daily count and image flag all come from whoever fills it.
 */
namespace Slots.Common.Notifications.Local
{
  public class HatchingGiftsNotificationInfo : ILocalNotificationInfo
  {
    public LocalMessageType MessageType => LocalMessageType.HatchingGifts;

    public string Title { get; set; }

    public string[] Messages { get; set; }

    public int DeltaTimeMinutes { get; set; }

    public int NotificationsPerDay { get; set; }

    public bool AllowImages { get; set; }
  }
}
