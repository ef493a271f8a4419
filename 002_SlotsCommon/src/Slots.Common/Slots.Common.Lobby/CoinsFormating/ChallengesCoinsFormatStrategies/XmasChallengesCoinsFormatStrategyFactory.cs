/*
 * Factory that returns a new Xmas coin format strategy on each call, passing the digits floor
 * through unchanged.
 */
namespace Slots.Common.CoinsFormating
{
    public class XmasChallengesCoinsFormatStrategyFactory : IChallengesCoinsFormatStrategyFactory
    {
        public ICoinsFormatStrategy CreateCoinsFormatStrategy(int digitsFloor)
        {

            return new XmasChallengesCoinsFormatStrategy(digitsFloor);
        }
    }
}
