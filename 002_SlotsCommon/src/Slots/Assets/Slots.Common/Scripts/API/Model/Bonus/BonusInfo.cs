/*
 * Bonus timing and payout data behind IBonusInfo: the interval, time to the next bonus, a special
 * counter, per-interval multipliers and the amount.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.TimeBonus;

namespace Slots.Common.API.Model.Bonus
{
    public class BonusInfo : IBonusInfo
    {
        public long Interval { get; set; }
        public long TimeToNextBonus { get; set; }
        public int SpecialBonusCounter { get; set; }
        public IList<IntervalMultiplier> Multipliers { get; set; }

        public long Amount { get; set; }
    }
}
