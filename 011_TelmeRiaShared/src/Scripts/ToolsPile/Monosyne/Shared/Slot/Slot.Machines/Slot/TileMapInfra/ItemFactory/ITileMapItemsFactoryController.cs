using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Config;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.ItemFactory
{
    /// <summary>
    /// Calculates state to create a method of ITEM_FACTORY.
    /// </summary>
    public interface ITileMapItemsFactoryController
    {
        /// <summary>
        /// Creates tile map node.
        /// </summary>
        /// <param name="tileMap">Interface for updating tile map node.</param>
        /// <param name="tileMapConfiguration">Configuration for data model.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Task of the creation.</returns>
        Task CreateAsync(TileMap tileMap, 
            TileMapConfiguration tileMapConfiguration,
            CancellationToken token);
    }
}
