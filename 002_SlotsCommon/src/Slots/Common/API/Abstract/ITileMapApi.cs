/*
 * Async contract that resets a tile map by type id, given a request id and a cancellation token,
 * and returns the map.
 */
using Slots.Common.API.Model.Machine.TileMap;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface ITileMapApi {
    Task<TileMapDto> ResetAsync(string requestId, int mapTypeId, CancellationToken token);
  }
}
