/*
 * Records an edge tile, an outside tile, a prize and a type string.
 */
using Slots.Common.API.Model.Machine.TileMap;

namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class OutOfBoundsDto
    {
        public TilePosition Edge { get; set; }
        public TilePosition Out { get; set; }
        public PrizeDto Prize { get; set; }
        public string Type { get; set; }
    }
}
