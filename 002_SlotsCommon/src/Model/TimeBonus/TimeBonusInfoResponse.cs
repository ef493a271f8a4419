/*
 * Time bonus status combining the current bonus, with ready flag, type id and extra flag, and
 * special bonus info with collected count and seconds until the next.
 */
namespace Slots.Common.API.Model.TimeBonus
{
    public class TimeBonusInfoResponse
    {
        public CurrentBonus CurrentBonus { get; set; }
        public SpecialBonusInfo SpecialBonusInfo { get; set; }
    }
    
    public class CurrentBonus
    {
        public bool Ready { get; set; }
        public int BonusTypeId { get; set; }
        public bool Extra { get; set; }
    }

    public class SpecialBonusInfo
    {
        public int CollectedCount { get; set; }
        public int TimeToNextBonusInSec { get; set; }
    }
}
