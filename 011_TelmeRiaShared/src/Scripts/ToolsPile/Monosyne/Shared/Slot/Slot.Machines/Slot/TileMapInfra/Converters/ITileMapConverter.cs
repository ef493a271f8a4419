using Slots.Common.API.Model.Machine.TileMap;
using Slots.Common.API.Model.Machine.TileMapMovement;

namespace TelmeRia.Shared.TileMapInfra.Converters
{
    /// <summary>
    /// Tile map data converter interface
    /// </summary>
    public interface ITileMapConverter
    {
        /// <summary>
        /// Method which is used in tile map local caching
        /// </summary>
        /// <param name="dto">raw data of tile map</param>
        Models.TileMap.TileMapModel ConvertToTileMap(TileMapDto dto);
        
        /// <summary>
        /// Method which is used in tile map movement local caching
        /// </summary>
        /// <param name="dto">raw data of tile map movement</param>
        Models.MovementTileMap.TileMapWithMovement ConvertToTileMapWithMovement(TileMapWithMovementDto dto);
    }
}
