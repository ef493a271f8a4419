/*
 * One tile: a visit count, a grid position and a prize id.
 */
namespace Slots.Common.API.Model.Machine.TileMap
{
    public class CellDto
    {
        public int TimesVisited { get; set; }
        public TilePosition Position { get; set; }
        public int PrizeId { get; set; }
    }
}
