/*
 * Formats challenge coin amounts: values below one billion get comma separators, and larger ones
 * get a shortened form bounded by the digit count and the floor.
 */
using Monosyne.Ext;
using static Slots.Common.Utils.TypeExtensions;

namespace Slots.Common.CoinsFormating
{
    public class XmasChallengesCoinsFormatStrategy : ICoinsFormatStrategy
    {
        private const int RoundingLimit = 1000000000;

        private readonly int _digitsFloor;

        public XmasChallengesCoinsFormatStrategy(int digitsFloor)
        {
            _digitsFloor = digitsFloor;
        }

        public string FormatCoins(double coins, int digitsAmount = 4)
        {
            // Written as !(coins < limit), so exactly 1,000,000,000 and NaN both take the
            // shortened branch.
            return !(coins < RoundingLimit)
                ? coins.ToShortenedString(digitsAmount, _digitsFloor)
                : coins.ToCommaSeparatedString();
        }
    }
}
