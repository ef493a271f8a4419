using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Factory
{
    /// <summary>
    /// The main goal of this interface is create tile map node.
    /// </summary>
    public interface ITileMapNodeFactory
    {
        /// <summary>
        /// Creates async tile map node.
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Task which contains node with created map.</returns>
        Task<TileMapNode> CreateAsync(CancellationToken token);
    }
}
