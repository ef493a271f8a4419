/*
 * Creates a coins format strategy configured by a digitsFloor count.
 */
namespace Slots.Common.CoinsFormating
{
    public interface IChallengesCoinsFormatStrategyFactory
    {
        ICoinsFormatStrategy CreateCoinsFormatStrategy(int digitsFloor);
    }
}
