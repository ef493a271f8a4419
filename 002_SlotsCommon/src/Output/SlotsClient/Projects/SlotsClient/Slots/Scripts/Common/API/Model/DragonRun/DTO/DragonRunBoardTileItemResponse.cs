/*
 * Describes one board tile by position, a tile kind string and a BenefitInfo reward.
 */
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.DragonRun.DTO
{
    public class DragonRunBoardTileItemResponse
    {
        public int Position { get; set; }
        
        public string Tile { get; set; }
        
        public BenefitInfo Reward { get; set; }
    }
}
