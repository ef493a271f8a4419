/*
 * Response listing total bet values, each paired with an integer level.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class EligibleTotalBetsResponse
    {
        public EligibleTotalBetItem[] eligibleTotalBets;
    }

    public class EligibleTotalBetItem
    {
        public double totalBet;
        public int level;
    }
}
