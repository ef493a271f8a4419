/*
 * Supplies the fixed title and four alternative message texts for the local notification of the
 * Boost4Hours message type; every member returns constant text.
 */
namespace Slots.Common.Notifications.Local
{
  public class Boost4HoursNotificationInfo : ILocalNotificationInfo
  {
    public LocalMessageType MessageType => LocalMessageType.Boost4Hours;

    public string Title => "Keep your Boost Mode on!";

    /// <summary>
    /// The array is built once per instance, and its four entries are alternatives; nothing in this
    /// class picks one of them.
    /// </summary>
    public string[] Messages { get; } = new string[4]
    {
      "🕚 Hurry! 🕚 You have 4HRS left to make ANY purchase and continue Boost Mode! 🔆",
      "🔔 Time's running out! 🔔 ANY purchase you make now will keep Boost Mode on! ♻",
      "👑 Want to keep getting x2 Coins?! 👑 Keep Boost Mode going with ANY purchase! 💝",
      "💰 Save money and keep your Boost Mode on! 💰 Buy ANY package to keep it going! 💫"
    };
  }
}
