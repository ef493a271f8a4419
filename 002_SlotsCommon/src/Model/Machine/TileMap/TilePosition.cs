/*
 * Holds one tile cell's column and row as plain settable integers.
 */
namespace Slots.Common.API.Model.Machine.TileMap
{
    public class TilePosition
    {
        public int Column { get; set; }
        public int Row { get; set; }
    }
}
