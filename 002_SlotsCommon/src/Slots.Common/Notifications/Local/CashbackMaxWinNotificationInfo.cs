/*
 * Fixed title and a single message for the CashbackMaxWin local notification; only the title
 * differs from the other cashback infos.
 */
namespace Slots.Common.Notifications.Local
{
  public class CashbackMaxWinNotificationInfo : ILocalNotificationInfo
  {
    public LocalMessageType MessageType => LocalMessageType.CashbackMaxWin;

    public string Title => "Match-Up Reward is Ready";

    public string[] Messages { get; } = new string[1]
    {
      "You can now collect yours! Grab FREE COINS and go!"
    };
  }
}
