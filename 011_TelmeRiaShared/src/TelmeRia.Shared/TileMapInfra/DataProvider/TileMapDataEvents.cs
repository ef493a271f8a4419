using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;

namespace TelmeRia.Shared.TileMapInfra.DataProvider
{
    /// <summary>The messages a slot's tile map data controller sends when the map data (or the map with the spin's movement) is new.</summary>
    public static class TileMapDataEvents
    {
        public class UpdateTileMap
        {
            public UpdateTileMap(TileMapModel mapModel)
            {
                MapModel = mapModel;
            }

            public TileMapModel MapModel { get; }
        }

        public class UpdateTileMapWithMovement
        {
            public UpdateTileMapWithMovement(TileMapWithMovement tileMapWithMovement)
            {
                TileMapWithMovement = tileMapWithMovement;
            }

            public TileMapWithMovement TileMapWithMovement { get; }
        }
    }
}
