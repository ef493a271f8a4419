/*
 * Fixed title and three alternative message texts for the HourlyReminder local notification.
 */
namespace Slots.Common.Notifications.Local
{
  public class HourlyBonusNotificationInfo : ILocalNotificationInfo
  {
    public LocalMessageType MessageType => LocalMessageType.HourlyReminder;

    public string Title => "Collect Your Bonus";

    /// <summary>
    /// Only the first entry has a {0} placeholder, so it needs string.Format with a value before
    /// display, while the other two are used as is.
    /// </summary>
    public string[] Messages { get; } = new string[3]
    {
      "🏆 Win BIG with your {0} FREE Lobby Bonus coins now! 🏆",
      "🔥 HOT FREE Lobby Bonus coins are available for you! 🔥",
      "💰 Lucky FREE coins are in your game lobby now! 💰"
    };
  }
}
