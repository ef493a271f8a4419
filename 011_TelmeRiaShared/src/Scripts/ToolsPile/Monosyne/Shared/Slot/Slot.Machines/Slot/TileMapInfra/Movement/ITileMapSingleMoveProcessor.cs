using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;

namespace TelmeRia.Shared.TileMapInfra.Movement
{
    /// <summary>
    /// The main goal of this interface is to process movement logic.
    /// </summary>
    public interface ITileMapSingleMoveProcessor
    {
        /// <summary>
        /// Process preparing response data.
        /// </summary>
        /// <param name="move">Target move.</param>
        /// <param name="token">Cancellation token.</param>
        Task PreProcessAsync(Move move, CancellationToken token);

        /// <summary>
        /// Process main operation with response data.
        /// </summary>
        /// <param name="move">Target move.</param>
        /// <param name="token">Cancellation token.</param>
        Task ProcessAsync(Move move, CancellationToken token);

        /// <summary>
        /// Process post operation with resposne data.  
        /// </summary>
        /// <param name="move">Target move.</param>
        /// <param name="token">Cancellation token.</param>
        Task PostProcessAsync(Move move, CancellationToken token);
    }
}
