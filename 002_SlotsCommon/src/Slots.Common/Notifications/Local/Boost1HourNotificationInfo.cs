/*
 * Supplies the fixed title and four alternative message texts for the local notification of the
 * Boost1Hour message type; every member returns constant text.
 */
namespace Slots.Common.Notifications.Local
{
  public class Boost1HourNotificationInfo : ILocalNotificationInfo
  {
    public LocalMessageType MessageType => LocalMessageType.Boost1Hour;

    public string Title => "Extend your Boost Mode!";

    /// <summary>
    /// The array is built once per instance, and its four entries are alternatives; nothing in this
    /// class picks one of them.
    /// </summary>
    public string[] Messages { get; } = new string[4]
    {
      "📣 1HR Left! ⚠ Be a smart shopper and extend your Boost Mode with ANY PURCHASE! ⚠",
      "⏳ T-1 HOUR! ⏳ Renew Boost Mode with ANY purchase to keep enjoying x2 Coins! 🎀",
      "🏆 Keep playing with DOUBLE the Fun! 🏆 ANY purchase within 1HR keeps Boost Mode! 🔓",
      "🚩 Time’s running out! 🚩 Keep Boost Mode on with your choice of purchase NOW! ✅"
    };
  }
}
