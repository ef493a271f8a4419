using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;

namespace TelmeRia.Shared.TileMapInfra.Movement
{
    /// <summary>
    /// The main goal of this interface is to process movement logic.
    /// </summary>
    public interface ITileMapSingleMoveSetProcessor
    {
        /// <summary>
        /// Process preparing response data.
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        Task PreProcessAsync(CancellationToken token);

        /// <summary>
        /// Process post process operation with response data.  
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        Task PostProcessAsync(CancellationToken token);
    }
}
