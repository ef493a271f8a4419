/*
 * Fetches a tile map model asynchronously by integer map type id, cancellable through a token. The
 * enum below defines one map type, with the value 1.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;

namespace TelmeRia.Shared.TileMapInfra.Service
{
    public interface ITileMapService
    {
        Task<TileMapModel> RestAsync(int mapTypeId, CancellationToken token);
    }

    public enum TileMapType
    {
        LongJohnTreasureMap = 1
    }
}
