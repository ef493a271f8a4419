/*
 * Describes Dragon Run milestone progress: the round, total tile count, absolute position, a total
 * reward and per-tile milestone entries. The total reward and each milestone entry pair a coin
 * amount with a list of BenefitInfo rewards, and each entry adds its tile number.
 */
using Slots.Common.API.Model.Reward;
using System.Collections.Generic;

namespace Slots.Common.API.Model.DragonRun.DTO
{
    public class DragonRunMilestonesResponse
    {
        public int Round { get; set; }
        
        public DragonRunTotalRewardResponse TotalReward { get; set; }
        
        public int TotalTilesCount { get; set; }
        
        public int AbsolutePosition { get; set; }
        
        public IEnumerable<DragonRunMilestoneDataResponse> MilestonesData { get; set; }
    }
    
    public class DragonRunMilestoneDataResponse
    {
        public int TileNumber { get; set; }
    
        public long Coins { get; set; }
        
        public List<BenefitInfo> Rewards { get; set; }
    }
    
    public class DragonRunTotalRewardResponse
    {
        public long Coins { get; set; }
        
        public List<BenefitInfo> Rewards { get; set; }
    }
}
