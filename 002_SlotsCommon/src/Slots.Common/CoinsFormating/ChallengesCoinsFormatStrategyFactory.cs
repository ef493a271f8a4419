/*
 * Creates a ChallengesCoinsFormatStrategy that keeps the given digit floor for every later
 * formatting call.
 */
namespace Slots.Common.CoinsFormating
{
    public class ChallengesCoinsFormatStrategyFactory : IChallengesCoinsFormatStrategyFactory
    {
        public ICoinsFormatStrategy CreateCoinsFormatStrategy(int digitsFloor)
        {
            return new ChallengesCoinsFormatStrategy(digitsFloor);
        }
    }
}
