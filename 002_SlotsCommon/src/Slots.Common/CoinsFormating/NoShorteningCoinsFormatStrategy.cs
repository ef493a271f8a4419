/*
 * Formats coins as a comma-separated string and ignores the digitsAmount argument entirely.
 */
using Monosyne.Ext;

namespace Slots.Common.CoinsFormating
{
    public class NoShorteningCoinsFormatStrategy : ICoinsFormatStrategy
    {
        public string FormatCoins(double coins, int digitsAmount = 4)
        {
            return coins.ToCommaSeparatedString();
        }
    }
}
