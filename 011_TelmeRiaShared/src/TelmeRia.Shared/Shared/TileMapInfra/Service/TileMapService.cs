/*
 * Resets a tile map of the given type through the tile map API and converts the returned DTO into
 * a TileMapModel. Each call sends a newly generated GUID string as the request id, so no two calls
 * share an id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Converters;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using Slots.Common.API.Abstract;

namespace TelmeRia.Shared.TileMapInfra.Service
{
    public class TileMapService : ITileMapService
    {
        private readonly ITileMapApi _tileMapApi;
        private readonly ITileMapConverter _converter;

        public TileMapService(ITileMapApi tileMapApi, ITileMapConverter converter)
        {
            _tileMapApi = tileMapApi;
            _converter = converter;
        }
        
        public async Task<TileMapModel> RestAsync(int mapTypeId, CancellationToken token)
        {
            // A new GUID on every call, sent as the requestId argument of ResetAsync.
            var mockRequestId = Guid.NewGuid().ToString();

            var dto = await _tileMapApi.ResetAsync(mockRequestId, mapTypeId, token);
            
            return _converter.ConvertToTileMap(dto);
        }
    }
}
