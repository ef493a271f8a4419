using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.ItemFactory;

namespace TelmeRia.Shared.TileMapInfra.Factory
{
    /// <summary>
    /// Makes the tile map node of the slot's tile map configuration: the map of its size and tile size, with the
    /// tiles and prizes its item factories put on it.
    /// </summary>
    public class TileMapNodeFactory : ITileMapNodeFactory
    {
        private readonly ITileMapConfigurationController _configurationController;
        private readonly ITileMapItemsFactoryController _itemsFactoryController;

        public TileMapNodeFactory(ITileMapConfigurationController configurationController,
            ITileMapItemsFactoryController itemsFactoryController)
        {
            _configurationController = configurationController;
            _itemsFactoryController = itemsFactoryController;
        }

        public async Task<TileMapNode> CreateAsync(CancellationToken token)
        {
            // the configuration is made once, by the first map made
            var configuration = _configurationController.Get() ?? await _configurationController.CreateAndStoreAsync(token);
            var mapNode = new TileMapNode();
            mapNode.Map.Width = configuration.MapSize.Width;
            mapNode.Map.Height = configuration.MapSize.Height;
            if (configuration.TileSize > 0)
            {
                mapNode.Map.TileWidth = configuration.TileSize;
                mapNode.Map.TileHeight = configuration.TileSize / 2f;
            }

            await _itemsFactoryController.CreateAsync(mapNode.Map, configuration, token);
            return mapNode;
        }
    }
}
