/*
 * Holds a tile grid's dimensions as settable row and column counts, with no range checks.
 */
namespace Slots.Common.API.Model.Machine.TileMap
{
    public class TileMapSize
    {
        public int Rows { get; set; }
        public int Columns { get; set; }
    }
}
