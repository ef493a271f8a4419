/*
 * Turns a coin amount into display text; digitsAmount defaults to four.
 */
namespace Slots.Common.CoinsFormating
{
    public interface ICoinsFormatStrategy
    {
        string FormatCoins(double coins, int digitsAmount = 4);
    }
}
