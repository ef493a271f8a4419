/*
 * Describes one jackpot by string id, with a long seed multiplier and a list of BetRange entries.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class CommunalJackpotBonusMessage
    {
        public string JackpotId { get; set; }
        public long BonusSeedMultiplier { get; set; }
        public IList<BetRange> BetRanges { get; set; }
    }
}
