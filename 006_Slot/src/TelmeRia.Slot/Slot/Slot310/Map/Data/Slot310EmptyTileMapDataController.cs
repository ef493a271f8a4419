/*
 * Implements the tile-map data controller with both update methods doing nothing.
 */
namespace TelmeRia.Slot.Slot.Slot310.Map.Data
{
    public class Slot310EmptyTileMapDataController : ITileMapDataController
    {
        public void UpdateTileMapData()
        {          
        }
        public void UpdateTileMapWithMovementData()
        {
        }
    }
}
