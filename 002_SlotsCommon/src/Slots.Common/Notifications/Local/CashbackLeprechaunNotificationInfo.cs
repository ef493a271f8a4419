/*
 * Fixed title and a single message for the CashbackLeprechaun local notification; the message text
 * is the same one used by the other cashback notification infos.
 */
namespace Slots.Common.Notifications.Local
{
  public class CashbackLeprechaunNotificationInfo : ILocalNotificationInfo
  {
    public LocalMessageType MessageType => LocalMessageType.CashbackLeprechaun;

    public string Title => "Leprechaun Reward is Ready";

    public string[] Messages { get; } = new string[1]
    {
      "You can now collect yours! Grab FREE COINS and go!"
    };
  }
}
