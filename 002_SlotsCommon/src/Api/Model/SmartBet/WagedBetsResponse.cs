/*
 * Bet list response whose entries each carry original, base and total bet values with a wager,
 * eligibility id and token.
 */
namespace Slots.Common.API.Model.SmartBet
{
    public class WagedBet
    {
        public long OriginalBet { get; set; }
        public long BaseBet { get; set; }
        public long TotalBet { get; set; }
        public int TotalBetIndex { get; set; }
        public int Wager { get; set; }
        public int EligibleId { get; set; }
        public string Token { get; set; }
    }

    public class WagedBetsResponse
    {
        public WagedBet[] Bets { get; set; }
        public bool HigherMaxBet { get; set; }
        public long LastBet { get; set; }
        /// <summary>
        /// Nullable here, unlike OriginalMaxBet in BetsResponse, so absence is distinct from zero.
        /// </summary>
        public long? OriginalMaxBet { get; set; }
    }
}
