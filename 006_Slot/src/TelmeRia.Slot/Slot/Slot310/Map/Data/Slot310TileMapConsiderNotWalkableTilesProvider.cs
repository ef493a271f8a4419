/*
 * Wraps another tile-map data provider and passes each model it returns through
 * Slot310TileMapConverter. Callers therefore get positions in whole-map coordinates instead of
 * walkable-area ones, and can use this in place of the inner provider.
 */
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;

namespace TelmeRia.Slot.Slot.Slot310.Map.Data
{
    public class Slot310TileMapConsiderNotWalkableTilesProvider : ITileMapDataProvider
    {
        private readonly ITileMapDataProvider _dataProvider;
        private readonly Slot310TileMapConverter _mapConverter;

        public Slot310TileMapConsiderNotWalkableTilesProvider(ITileMapDataProvider dataProvider, Slot310TileMapConverter mapConverter)
        {
            _dataProvider = dataProvider;
            _mapConverter = mapConverter;
        }

        public TileMapModel GetTileMapModel()
        {
            var mapModel = _dataProvider.GetTileMapModel();
            return _mapConverter.ConvertToTileMapModel(mapModel);
        }

        public TileMapWithMovement GetTileMapWithMovement()
        {
            var mapWithMovement = _dataProvider.GetTileMapWithMovement();
            // The None marker is returned instead of being converted, so callers can still test
            // the result with IsNone.
            if (!TileMapWithMovement.IsNone(mapWithMovement))
            {
                return _mapConverter.ConvertToTileMapWithNotWalkableTiles(mapWithMovement);
            }

            return TileMapWithMovement.None;
        }
    }
}
