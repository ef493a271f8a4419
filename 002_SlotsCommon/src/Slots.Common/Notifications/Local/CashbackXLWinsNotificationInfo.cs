/*
 * Fixed title and a single message for the CashbackXLWins local notification; only the title
 * differs from the other cashback infos.
 */
namespace Slots.Common.Notifications.Local
{
  public class CashbackXLWinsNotificationInfo : ILocalNotificationInfo
  {
    public LocalMessageType MessageType => LocalMessageType.CashbackXLWins;

    public string Title => "XL Wins Reward is Ready";

    public string[] Messages { get; } = new string[1]
    {
      "You can now collect yours! Grab FREE COINS and go!"
    };
  }
}
