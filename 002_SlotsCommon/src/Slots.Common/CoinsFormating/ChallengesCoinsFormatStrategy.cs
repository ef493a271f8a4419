/*
 * Formats coin amounts through the ToShortenedString extension, using the caller's digit count
 * (default 4) and the digit floor fixed at construction.
 */
using Slots.Common.Utils;

namespace Slots.Common.CoinsFormating
{
    public class ChallengesCoinsFormatStrategy : ICoinsFormatStrategy
    {
        private readonly int _digitsFloor;

        public ChallengesCoinsFormatStrategy(int digitsFloor)
        {
            _digitsFloor = digitsFloor;
        }
        
        public string FormatCoins(double coins, int digitsAmount = 4)
        {
            return coins.ToShortenedString(digitsAmount, _digitsFloor);
        }
    }
}
