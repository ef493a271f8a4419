namespace TelmeRia.Shared.TileMapInfra.DataProvider
{
    public interface ITileMapDataProvider
    {
        /// <summary>
        /// Getter for local cached model for tile map
        /// </summary>
        Models.TileMap.TileMapModel GetTileMapModel();
        /// <summary>
        /// Getter for local cache model for tile map movement
        /// </summary>
        Models.MovementTileMap.TileMapWithMovement GetTileMapWithMovement();
    }
}
