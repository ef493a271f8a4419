using Slots.Common.API.Model.Machine.TileMap;
using Slots.Common.API.Model.Machine.TileMapMovement;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;

namespace TelmeRia.Shared.TileMapInfra.DataProvider
{
    /// <summary>
    /// The tile map as the current spin response's features give it: the map's state (MAP_FEATURE_MAP_STATE) and
    /// the spin's moves on it (MAP_FEATURE_MOVES_RESULT).
    /// </summary>
    public class DefaultTileMapRawDataProvider : ITileMapRawDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public DefaultTileMapRawDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public TileMapDto GetTileMap()
        {
            return _responseProvider.Current.GetTileMapFeature();
        }

        public TileMapWithMovementDto GetTileMapMovement()
        {
            return _responseProvider.Current.GetTileMapMovementFeature();
        }
    }
}
