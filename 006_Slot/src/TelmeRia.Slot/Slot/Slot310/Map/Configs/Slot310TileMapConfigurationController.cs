/*
 * Creates the tile map configuration once through the factory and keeps it, so later callers can
 * read it without rebuilding.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Config;

namespace TelmeRia.Slot.Slot.Slot310.Map.Configs
{
    public class Slot310TileMapConfigurationController : ITileMapConfigurationController
    {
        private readonly ITileMapConfigurationFactory _configurationFactory;
        private TileMapConfiguration _configuration;

        public Slot310TileMapConfigurationController(ITileMapConfigurationFactory configurationFactory)
        {
            _configurationFactory = configurationFactory;
        }

        public async Task<TileMapConfiguration> CreateAndStoreAsync(CancellationToken token)
        {
            // If the factory throws or is cancelled, the stored value is left as it was.
            _configuration = await _configurationFactory.CreateAsync(token);
            return _configuration;
        }
        
        /// <summary>
        /// Returns null until CreateAndStoreAsync has completed.
        /// </summary>
        public TileMapConfiguration Get()
        {
            return _configuration;
        }
    }
}
