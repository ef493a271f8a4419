/*
 * Supplies an hourly reminder notification whose title and single message are chosen together from
 * parallel arrays by one random index. The index is set at construction and again on each
 * GenerateNewIndex call, so Title and Messages stay paired until it is regenerated.
 */
using System;

namespace Slots.Common.Notifications.Local
{
    public class HourlyBonusNotificationInfoV2 : ILocalNotificationInfo
    {
        private int _randomIndex;

        private readonly Random _random = new Random();

        private string[] AvailableTitles { get; } = {
            "🔥🤩 Free Coins 🤩🔥",
            "⏰ It's Bonus Time, Lanriro!",
            "⚡ WIN BIG with FREE COINS ⚡"
        };
        
        private string[] AvailableMessages { get; } = {
            "⏰ Your coin bonus is now ready to collect!",
            "Collect your FREE COINS 🤩🤩🤩",
            "⏰ Time to collect your bonus, Lanriro!"
        };

        public HourlyBonusNotificationInfoV2()
        {
            GenerateNewIndex();
        }

        public void GenerateNewIndex()
        {
            // Bounding by the shorter array keeps both lookups in range; with three entries in
            // each, the index is 0, 1 or 2.
            _randomIndex = _random.Next(Math.Min(AvailableTitles.Length, AvailableMessages.Length));
        }

        public LocalMessageType MessageType => LocalMessageType.HourlyReminder;

        public string Title => AvailableTitles[_randomIndex];

        public string[] Messages => new[]
        {
            AvailableMessages[_randomIndex]
        };
    }
}
