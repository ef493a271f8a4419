/*
 * Two parameterless void operations that update tile-map data, one with movement data and one
 * without.
 */
namespace TelmeRia.Slot.Slot.Slot310.Map.Data
{
    public interface ITileMapDataController
    {
        void UpdateTileMapData();

        void UpdateTileMapWithMovementData();
    }
}
