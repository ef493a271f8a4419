/*
 * Fixed title and a single message for the CashbackLoseSpins local notification; only the title
 * differs from the other cashback notification infos.
 */
namespace Slots.Common.Notifications.Local
{
  public class CashbackLoseSpinsNotificationInfo : ILocalNotificationInfo
  {
    public LocalMessageType MessageType => LocalMessageType.CashbackLoseSpins;

    public string Title => "Coinback Reward is Ready";

    public string[] Messages { get; } = new string[1]
    {
      "You can now collect yours! Grab FREE COINS and go!"
    };
  }
}
