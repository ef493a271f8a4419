using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.TileMapInfra.Movement
{
    /// <summary>
    /// The main goal of this interface is to process movement logic.
    /// </summary>
    public interface ITileMapMovementProcessor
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
