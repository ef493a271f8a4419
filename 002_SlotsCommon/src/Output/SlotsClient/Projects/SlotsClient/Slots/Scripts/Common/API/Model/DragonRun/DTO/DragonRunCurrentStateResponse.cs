/*
 * Snapshot of a Dragon Run board: position and timers, extra pick and shield balances, the last
 * hit outcome, and the board's tiles and wheels. The two small types declared below hold the hit
 * outcome and the shield balance.
 */
using Slots.Common.API.Model.ExtraPick;
using System.Collections.Generic;

namespace Slots.Common.API.Model.DragonRun.DTO
{
    public class DragonRunCurrentStateResponse
    {
        public int BoardId { get; set; }
        
        public int Position { get; set; }
        
        public long TimeToHit { get; set; }
        
        public ExtraPickBalanceDto ExtraPickBalance { get; set; }
        
        public long SecPerStep { get; set; }
        
        public long SecBaseTimer { get; set; }
        
        public DragonRunShieldBalanceResponse ShieldBalance { get; set; }

        public DragonRunHitResponse HitResult { get; set; }
        
        public IEnumerable<DragonRunBoardTileItemResponse> Tiles { get; set; }
        
        public IEnumerable<DragonRunWheelInfoResponse> Wheels { get; set; }
    }
    
    public class DragonRunHitResponse
    {
        public int StepsBack { get; set; }
        
        public int UsedShields { get; set; }
        
        public int Hits { get; set; }
    }
    
    /// <summary>
    /// Balance is a long while Cap is an int, so a comparison between them widens Cap to long.
    /// </summary>
    public class DragonRunShieldBalanceResponse
    {
        public long Balance { get; set; }
    
        public int Cap { get; set; }
    }
}
