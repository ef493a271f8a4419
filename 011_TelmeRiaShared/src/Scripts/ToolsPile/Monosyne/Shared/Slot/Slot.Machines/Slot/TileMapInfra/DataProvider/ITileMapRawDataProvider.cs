using Slots.Common.API.Model.Machine.TileMap;
using Slots.Common.API.Model.Machine.TileMapMovement;

namespace TelmeRia.Shared.TileMapInfra.DataProvider
{
    public interface ITileMapRawDataProvider
    {
        /// <summary>
        /// Method for tile map original data getting
        /// </summary>
        TileMapDto GetTileMap();
        /// <summary>
        /// Method for tile map movement original data getting
        /// </summary>
        TileMapWithMovementDto GetTileMapMovement();
    }
}
