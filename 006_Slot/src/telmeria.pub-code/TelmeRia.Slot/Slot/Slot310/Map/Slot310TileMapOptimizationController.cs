/*
 * Holds two map services. The optimization controller subscribes to the event aggregator when
 * constructed and caches the tile map node from storage each time a Built event arrives. It
 * deletes tile views inside a given rectangle, and Dispose unsubscribes it. The prize factory maps
 * a numeric prize id to an async routine that creates a UI control through the slot control
 * factory, places it on a tile and plays its appearance. Garbage gets a freshly generated id and a
 * sound, and the wheel prize runs a shared effect alongside its win animation before being hidden.
 */
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Storage;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Effects;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Garbage;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Ext;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using MoveType = TelmeRia.Shared.TileMapInfra.Models.MovementTileMap.OutOfBoundsType;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory
{
    public class Slot310TileMapOptimizationController : IListener<TileMapNodeEvents.Built>, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITileMapStorage _mapStorage;

        private TileMapNode _mapNode;

        public Slot310TileMapOptimizationController(IEventAggregator eventAggregator, ITileMapStorage mapStorage)
        {
            _eventAggregator = eventAggregator;
            _mapStorage = mapStorage;

            _eventAggregator.AddListener(this);
        }

        /// <summary>
        /// Upper bounds are exclusive in both directions, so the max column and max row are left in
        /// place, and the undefined bounds from the bounds controller make both loops run zero
        /// times. A Built event must have been handled first, since _mapNode is only set in Handle.
        /// </summary>
        public void DeletePassedMap((TileIndex min, TileIndex max) bound)
        {
            for (var column = bound.min.Column; column < bound.max.Column; column++)
            for (var row = bound.min.Row; row < bound.max.Row; row++)
            {
                var index = new TileIndex(column, row);
                _mapNode.Map.RemoveTileView(ref index);
            }
        }

        public void Handle(TileMapNodeEvents.Built message)
        {
            _mapNode = _mapStorage.Get();
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
    public class Slot310TileMapPrizeFactory
    {
        private readonly Slot310MapSoundController _soundController;
        private readonly Slots.Common.Machines.Resources.ISlotUiControlFactory _controlFactory;
        private readonly Slot310GarbageIdStorage _garbageIdStorage;
        private readonly Slot310PrizeEffectController _effectController;
        /// <summary>
        /// Keyed by prize id; each entry receives the map node, the tile, the id as a string tag
        /// and the cancellation token.
        /// </summary>
        private readonly IDictionary<int, Func<TileMapNode, TileIndex, string, CancellationToken, Task>> _factoryByPrizeId;

        public Slot310TileMapPrizeFactory(Slot310MapSoundController soundController,
            Slots.Common.Machines.Resources.ISlotUiControlFactory controlFactory,
            Slot310GarbageIdStorage garbageIdStorage, Slot310PrizeEffectController effectController)
        {
            _soundController = soundController;
            _controlFactory = controlFactory;
            _garbageIdStorage = garbageIdStorage;
            _effectController = effectController;
            // Id 0 places nothing, ids 3, 4 and 5 all create the chest control, and only id 2 goes
            // through the bonus path with the effect controller.
            _factoryByPrizeId =
                new Dictionary<int, Func<TileMapNode, TileIndex, string, CancellationToken, Task>>
                {
                    { 0, (map, index, tag, token) => Task.CompletedTask },
                    { 1, CreateAndSetupPrizeAsync<Slot310CoinsUiControl> },
                    { 6, CreateAndSetupPrizeAsync<Slot310PickBonusUiControl> },
                    { 2, CreateAndSetupBonusPrizeAsync<Slot310WheelUiControl> },
                    { -1, CreateAndSetupGarbageAsync<Slot310GarbageUiControl> },
                    { 3, CreateAndSetupPrizeAsync<Slot310ChestUiControl> },
                    { 4, CreateAndSetupPrizeAsync<Slot310ChestUiControl> },
                    { 5, CreateAndSetupPrizeAsync<Slot310ChestUiControl> }
                };
        }

        public Task CreateAndSetupById(TileMapNode mapNode, TileIndex position, int prizeId, CancellationToken token)
        {
            // The dictionary indexer throws KeyNotFoundException for an id not in the table. The
            // tag passed on is the id's text, for example "6" for the pick bonus.
            return _factoryByPrizeId[prizeId]
                (mapNode, position, prizeId.ToString(), token);
        }

        private async Task CreateAndSetupPrizeAsync<T>(TileMapNode mapNode, TileIndex position, string dataTag,
            CancellationToken token) where T : Slot310PrizeUiControl
        {
            var control = await CreateAndSetupAsync<T>(mapNode, position, dataTag, token);
            await control.AppearAsync(token);
        }

        private async Task CreateAndSetupGarbageAsync<T>(TileMapNode mapNode, TileIndex position, string dataTag,
            CancellationToken token) where T : Slot310PrizeUiControl
        {
            // A new id is generated before it is read, so the control tag ("-1_" followed by that
            // id) and the appear sound share the same value.
            _garbageIdStorage.GenerateId();
            var prizeId = _garbageIdStorage.GarbageId;
            var control = await CreateAndSetupAsync<T>(mapNode, position, $"{dataTag}_{prizeId}", token);

            _soundController.AppearGarbage(prizeId);
            await control.AppearAsync(token);
        }

        private async Task<Slot310PrizeUiControl> CreateAndSetupAsync<T>(TileMapNode mapNode, TileIndex position,
            string dataTag, CancellationToken token) where T : Slot310PrizeUiControl
        {
            // The same tag initializes the control and becomes its Id.
            var data = await _controlFactory.CreateAndInitializeAsync<T>(token, dataTag);
            data.Id = dataTag;
            data.DrawOrder = 1;
            data.Empty();

            // Places the control as the data of the tile at position; the prize and garbage
            // callers then play its appearance.
            mapNode.Map.SetTileData(ref position, data);

            return data;
        }

        private async Task<Slot310PrizeUiControl> CreateAndSetupBonusPrizeAsync<T>(TileMapNode mapNode,
            TileIndex position, string dataTag, CancellationToken token) where T : Slot310PrizeUiControl
        {
            var data = await _controlFactory.CreateAndInitializeAsync<T>(token, dataTag);
            data.Id = dataTag;
            data.DrawOrder = 1;
            data.Empty();

            mapNode.Map.SetTileData(ref position, data);

            // The effect controller is one shared instance: it is reset, attached under the tile's
            // view and played together with the control's win animation. It is then reset again
            // for its bonus idle step and detached.
            _effectController.Empty();

            var container = mapNode.Map.GetData(ref position).View;
            container.AddChild(_effectController.View);
            await Task.WhenAll(_effectController.IdleAsync(token), data.WinAsync(token));

            _effectController.Empty();
            await _effectController.IdleBonusItemAsync(token);

            container.RemoveChild(_effectController.View);
            // The bonus control ends hidden, and unlike the other paths no AppearAsync is called.
            data.Visible = false;

            return data;
        }
    }
}
