using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using System.Threading;
using System.Threading.Tasks;


namespace TelmeRia.Shared.TileMapInfra.MiniMap
{
    /// <summary>
    /// The main goal of this interface is to manage a mini map.
    /// </summary>
    public interface IMiniMapController
    {
        /// <summary>
        /// Shows a mini map asynchronously
        /// </summary>
        /// <param name="model">Mini map model.</param>
        /// <param name="token">Cancellation token.</param>
        Task ShowAsync(TileMapModel model, CancellationToken token);
    }
}
