/*
 * Immutable prize pool with its index within a jackpot, its amount and an attached bet range;
 * jackpot models keep pools ordered by JackpotIndex.
 */
namespace Slots.Common.API.Model.SocialJackpot.Model
{
    public class SocialJackpotPrizePoolModel
    {
        public int JackpotIndex { get; }
        public double Amount { get; }
        public SocialJackpotBetRangeModel BetRange { get; }

        public SocialJackpotPrizePoolModel(int jackpotIndex, double amount, SocialJackpotBetRangeModel betRange)
        {
            JackpotIndex = jackpotIndex;
            Amount = amount;
            BetRange = betRange;
        }
    }
}
