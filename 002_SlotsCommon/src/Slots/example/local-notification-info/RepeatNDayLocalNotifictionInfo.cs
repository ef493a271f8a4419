/*
 * Provides the fixed title and nine message texts for the repeat-every-N-days reminder type.
 */
namespace Slots.Common.Notifications.Local
{
    public class RepeatNDayLocalNotifictionInfo : ILocalNotificationInfo
    {
        public LocalMessageType MessageType => LocalMessageType.RepeatEveryNDayReminder;
        public string Title => "BrivaRix";

        /// <summary>
        /// Built once per instance, so every read returns the same array. Its nine entries span
        /// positions 0 to 8. When LocalNotificationMessageIndexProvider picks one, P1 holds "1" to
        /// "9".
        /// </summary>
        public string[] Messages { get; } =
            {
                "📣 Pick your choice of reels and set out on an adventure filled with excitement plus 💰 BIG FORTUNES! 💰",
                "✨ Thrilling JACKPOT wins are waiting for you ➡ so come on in now! ⬅",
                "🔸🔹 Discover BIG SURPRISES and FREE GIFTS waiting for you inside BrivaRix! 🔹🔸 Don't miss out!",
                "⭐ Collect FREE COINS, reveal BIG WINS, and explore amazing NEW FEATURES inside Lantavex today! ⭐",
                "🏆 Ready, set, place your bets now for a wild ride in your favorite slot and get EXPLOSIVE WINS! 🏆",
                "💝 Spin in your favorite reels and set off a lucky streak! ➡ Click here ⬅",
                "📢 📢 You must check out today’s amazing promotion! Come on in to enjoy Free Coins and Victories!",
                "☀ It’s time to lay back, relax, and come on in! ✨ A WINNING STREAK ✨ session is waiting for you!",
                "🎀 It’s your lucky day! 🎀 Click to Spin ✨"
            }
            ;
    }
}
