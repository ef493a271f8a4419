/*
 * Opens the mini-map when the mini-map button is pressed: it listens for MiniMapButtonPressed on
 * the event aggregator, chooses which tile map model to show and hands it to the mini-map
 * controller with the current stage's cancellation token. Listening starts in Subscribe and stops
 * in Dispose.
 */
using System;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.MiniMap;
using TelmeRia.Shared.TileMapInfra.MiniMap.Events;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap
{
    public class Slot310MiniMapComponent: SlotComponent, IListener<MiniMapEvents.MiniMapButtonPressed>
    {
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITileMapDataProvider _dataProvider;
        private readonly IMiniMapController _miniMapController;

        public Slot310MiniMapComponent(IStageHolder stageHolder, IEventAggregator eventAggregator, 
            ITileMapDataProvider dataProvider, IMiniMapController miniMapController)
        {
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _dataProvider = dataProvider;
            _miniMapController = miniMapController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public async void Handle(MiniMapEvents.MiniMapButtonPressed message)
        {
            // Prefers the map from GetTileMapWithMovement; when its Map is null it falls back to
            // GetTileMapModel.
            TileMapModel model = _dataProvider.GetTileMapWithMovement().Map ?? _dataProvider.GetTileMapModel();
            // The stage token is read at press time, so the popup is tied to whichever stage is
            // current then.
            await _miniMapController.ShowAsync(model, _stageHolder.CurrentStage.StageCancellationToken);
        }

        public override void Dispose()
        {
            _eventAggregator.RemoveListener(this);
            base.Dispose();
        }
    }
}
