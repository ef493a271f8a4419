/*
 * Fetches raw tile-map data, converts it into models and broadcasts them through the event
 * aggregator. UpdateTileMapData sends the plain map, and UpdateTileMapWithMovementData sends the
 * map together with its moves. Listeners such as Slot310TileMapDataProvider store what they
 * receive.
 */
using TelmeRia.Shared.TileMapInfra.Converters;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Enums;
using TelmeRia.Shared.TileMapInfra.Models;
using Monosyne.Output;
using Monosyne.Scene.V3.Iso;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot310.Map.Data
{
    public class Slot310TileMapDataController : ITileMapDataController
    {
        private readonly ITileMapRawDataProvider _rawDataProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITileMapConverter _mapConverter;


        public Slot310TileMapDataController(ITileMapRawDataProvider rawDataProvider, IEventAggregator eventAggregator, ITileMapConverter mapConverter)
        {
            _rawDataProvider = rawDataProvider;
            _eventAggregator = eventAggregator;
            _mapConverter = mapConverter;
        }

        public void UpdateTileMapData()
         {
            // The conversion happens before sending, so listeners only ever receive converted
            // models.
            var mapModel = _mapConverter.ConvertToTileMap(_rawDataProvider.GetTileMap());
            _eventAggregator.SendMessage(new TileMapDataEvents.UpdateTileMap(mapModel));
         }

        public void UpdateTileMapWithMovementData()
        {
            // This is the method run when the spin request completes, through the state-machine
            // component.
            var mapModel = _mapConverter.ConvertToTileMapWithMovement(_rawDataProvider.GetTileMapMovement());
            _eventAggregator.SendMessage(new TileMapDataEvents.UpdateTileMapWithMovement(mapModel));
        }
    }
}
