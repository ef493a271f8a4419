/*
 * Result of one Dragon Run spin: the new position and wedge id, updated extra pick balance, tile
 * kind, last step and last board flags, a tile reward, a hit timer and a board finish reward. The
 * two helper types declared below hold the finish reward and the tile reward.
 */
using Slots.Common.API.Model.ExtraPick;
using Slots.Common.API.Model.Reward;
using System.Collections.Generic;

namespace Slots.Common.API.Model.DragonRun.DTO
{
    public class DragonRunSpinResponse
    {
        public int Position { get; set; }
    
        public int WedgeId { get; set; }
    
        public ExtraPickBalanceDto ExtraPickBalance { get; set; }
        
        public string TileType { get; set; }
        
        public bool LastStep { get; set; }
        
        public bool LastBoard { get; set; }
        
        public TileRewardInfoResponse RewardInfo { get; set; }
        
        public long TimeToHit { get; set; }
        
        public DragonRunFinishBoardRewardResponse FinishBoardReward { get; set; }
        
        public bool WedgeShieldAdded { get; set; }
    }
    
    /// <summary>
    /// Same shape as DragonRunTotalRewardResponse, coins plus a BenefitInfo list, yet a separate
    /// type, so one cannot be assigned to the other.
    /// </summary>
    public class DragonRunFinishBoardRewardResponse
    {
        public long Coins { get; set; }
        
        public List<BenefitInfo> Rewards { get; set; }
    }
    
    public class TileRewardInfoResponse
    {
        public long Amount { get; set; }
    
        public BenefitInfo RewardResult { get; set; }
    }
}
