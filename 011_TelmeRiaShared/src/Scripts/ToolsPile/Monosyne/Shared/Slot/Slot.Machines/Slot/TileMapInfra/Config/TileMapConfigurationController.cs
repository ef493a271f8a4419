using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.TileMapInfra.Config
{
    public interface ITileMapConfigurationController
    {
        /// <summary>
        /// Creating tilemap configuration for use in different aspect
        /// </summary>
        Task<TileMapConfiguration> CreateAndStoreAsync(CancellationToken token);
        /// <summary>
        /// Getting tilemap configuration
        /// </summary>
        /// <returns>Tilemap configuration</returns>
        TileMapConfiguration Get();
    }
    
    public interface ITileMapConfigurationFactory
    {
        /// <summary>
        /// Creating tilemap configuration for use in different aspect
        /// </summary>
        Task<TileMapConfiguration> CreateAsync(CancellationToken token);
    }
}
