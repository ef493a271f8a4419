/*
 * Bet list response: eligibility entries keyed by string, plus a higher-max-bet flag, the last bet
 * and the original max bet.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SmartBet
{
    public class BetsResponse
    {
        public Dictionary<string, EligibilityBet> Bets { get; set; }
        public bool HigherMaxBet { get; set; }
        public long LastBet { get; set; }
        public long OriginalMaxBet { get; set; }
    }

    /// <summary>
    /// One keyed entry: eligibility id, token and bet index.
    /// </summary>
    public class EligibilityBet
    {
        public int EligibleId { get; set; }
        public string Token { get; set; }
        public int BetIndex { get; set; }
    }
}
