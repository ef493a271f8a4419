/*
 * Reports one jackpot win: the win sum, the jackpot value, the cumulative multiplier before and
 * after, and a separate collapsing win amount.
 */
namespace Slots.Common.API.Model.Machine.CumulativeJackpot
{
    public class CumulativeJackpotWinMessage
    {
        public int JackpotId { get; set; }
        public long WinSum { get; set; }
        public int JackpotValue { get; set; }
        public int CumulativeMultiplierBefore { get; set; }
        public int CumulativeMultiplierAfter { get; set; }
        public long JackpotCollapsingWin { get; set; }
    }
}
