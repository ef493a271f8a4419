/*
 * Keeps the latest tile map and movement map and serves them on request. It listens on the event
 * aggregator for the two update messages. It registers itself in the constructor and must be
 * disposed to unregister.
 */
using System;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using Slots.Common;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot310.Map.Data
{
    public class Slot310TileMapDataProvider : ITileMapDataProvider, IDisposable, 
        IListener<TileMapDataEvents.UpdateTileMap>,
        IListener<TileMapDataEvents.UpdateTileMapWithMovement>
    {
        private readonly IEventAggregator _eventAggregator;
        
        private TileMapModel _tileMapModel;
        private TileMapWithMovement _tileMapWithMovement;

        public Slot310TileMapDataProvider(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
        }

        public TileMapModel GetTileMapModel()
        {
            return _tileMapModel;
        }

        public TileMapWithMovement GetTileMapWithMovement()
        {
            // Before any movement update this returns the None marker instead of null.
            // GetTileMapModel has no such fallback and returns null until a message arrives.
            return _tileMapWithMovement ?? TileMapWithMovement.None;
        }

        public void Handle(TileMapDataEvents.UpdateTileMap message)
        {
            _tileMapModel = message.MapModel;
            // A plain map update also replaces the map inside any stored movement model, keeping
            // both getters consistent.
            if (_tileMapWithMovement == null)
            {
                return;
            }

            _tileMapWithMovement.Map = _tileMapModel;
        }

        public void Handle(TileMapDataEvents.UpdateTileMapWithMovement message)
        {
            _tileMapWithMovement = message.TileMapWithMovement;
            // A movement update carries its own map, which becomes the current map as well.
            _tileMapModel = _tileMapWithMovement.Map;
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
