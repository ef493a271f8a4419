/*
 * Describes a prize by an id, a second FakeId, a position, a type string and optional details.
 */
using Slots.Common.API.Model.Machine.TileMap;

namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class PrizeDto
    {
        public int Id { get; set; }
        public int FakeId { get; set; }
        public TilePosition Position { get; set; }
        public string Type { get; set; }
        public PrizeDetails Details { get; set; }
    }
}
