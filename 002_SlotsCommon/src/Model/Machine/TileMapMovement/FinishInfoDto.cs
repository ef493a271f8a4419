/*
 * Pairs a finish tile position with a PrizeDto.
 */
using Slots.Common.API.Model.Machine.TileMap;

namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class FinishInfoDto
    {
        public TilePosition Finish { get; set; }
        public PrizeDto Prize { get; set; }
    }
}
