using System.Collections.Generic;

namespace Slots.Common.API.Model.RegularBonus
{
    /// <summary>
    /// The regular (timed) bonuses of the user, as the regular bonus server lists them.
    /// </summary>
    public class RegularBonusesResponse
    {
        public List<RegularBonusResponse> Bonuses { get; set; } = new List<RegularBonusResponse>();
    }

    /// <summary>One regular bonus: its type, interval, the time left to the next one and what it gives.</summary>
    public class RegularBonusResponse
    {
        public int BonusTypeId { get; set; }
        public long TimeToNextBonusInSec { get; set; }
        public long IntervalInSec { get; set; }
        public List<Common.SkuUnit> SkuUnits { get; set; }
    }
}
