using Slots.Common.API.Model.Machine.TileMap;
using Slots.Common.API.Model.Machine.TileMapMovement;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot;

namespace TelmeRia.Shared.TileMapInfra.DataProvider
{
    /// <summary>
    /// The tile map as the current spin response's features give it: the map's state (MAP_FEATURE_MAP_STATE) and
    /// the spin's moves on it (MAP_FEATURE_MOVES_RESULT); before the first spin, the start game's.
    /// </summary>
    public class DefaultTileMapRawDataProvider : ITileMapRawDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startProvider;

        public DefaultTileMapRawDataProvider(IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startProvider)
        {
            _responseProvider = responseProvider;
            _startProvider = startProvider;
        }

        private SpinResponse Response => _responseProvider.Current ?? _startProvider.Response.SpinResponse;

        public TileMapDto GetTileMap()
        {
            return Response.GetTileMapFeature();
        }

        public TileMapWithMovementDto GetTileMapMovement()
        {
            return Response.GetTileMapMovementFeature();
        }
    }
}
