/*
 * Records one move as a direction string with a source and a destination tile position.
 */
using Slots.Common.API.Model.Machine.TileMap;

namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class CompletedMoveDto
    {
        public string Direction { get; set; }
        public TilePosition Source { get; set; }
        public TilePosition Destination { get; set; }
    }
}
