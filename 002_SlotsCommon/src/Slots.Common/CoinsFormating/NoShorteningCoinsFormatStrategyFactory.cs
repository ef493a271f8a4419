/*
 * Returns a NoShorteningCoinsFormatStrategy for any input; the digitsFloor argument is ignored.
 */
namespace Slots.Common.CoinsFormating
{
    public class NoShorteningCoinsFormatStrategyFactory : IChallengesCoinsFormatStrategyFactory
    {
        public ICoinsFormatStrategy CreateCoinsFormatStrategy(int digitsFloor)
        {
            return new NoShorteningCoinsFormatStrategy();
        }
    }
}
