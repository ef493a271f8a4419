/*
 * Sets up the tile map in a given holder. It refreshes the tile map data, reads the model from the
 * data provider, has the tile map factory build the node, attaches it under the holder, stores it
 * and then broadcasts TileMapNodeEvents.Built.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Storage;
using TelmeRia.Slot.Slot.Slot310.Map.Data;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory
{
    public class Slot310TileMapFactoryController
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITileMapDataProvider _mapDataProvider;
        private readonly ITileMapFactory _tileMapFactory;
        private readonly ITileMapStorage _tileMapStorage;
        private readonly ITileMapDataController _dataController;

        public Slot310TileMapFactoryController(IEventAggregator eventAggregator,
            ITileMapDataProvider mapDataProvider,
            ITileMapFactory tileMapFactory,
            ITileMapStorage tileMapStorage, ITileMapDataController dataController)
        {
            _eventAggregator = eventAggregator;
            _mapDataProvider = mapDataProvider;
            _tileMapFactory = tileMapFactory;
            _tileMapStorage = tileMapStorage;
            _dataController = dataController;
        }

        public async Task SetUpTileMapAsync(ContainerNode tileMapHolder, CancellationToken token)
        {
            // The data update runs first, so GetTileMapModel is called only after the refresh.
            _dataController.UpdateTileMapData();

            var tileMap = await _tileMapFactory.CreateAsync(_mapDataProvider.GetTileMapModel(), token);

            tileMapHolder.AddChild(tileMap);

            // The node is stored before Built is sent, so any listener that handles Built by
            // reading the storage finds the new map.
            _tileMapStorage.Set(tileMap);

            _eventAggregator.SendMessage<TileMapNodeEvents.Built>();
        }
    }
}
