/*
 * Rebuilds the tile map and runs the reset sequence around it. ResetAsync builds a new map from
 * the data provider's model and swaps it in for the stored one in the same parent node. It then
 * records the new map in storage, broadcasts the Built event and waits one frame. ResetFlowAsync
 * shows the mini map while that rebuild runs. Afterwards it idles the character and runs the pet
 * tutorial inside the scene's tile map holder.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.MiniMap;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Shared.TileMapInfra.Storage;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.Data;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Garbage;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory
{
    public class Slot310TileMapResetController: ISlot310TileMapResetController
    {
        private readonly Monosyne.Game _game;
        private readonly Slot310TileMapDataProvider _miniMapDataProvider;
        private readonly Slot310JohnPetController _petController;
        private readonly IMiniMapController _miniMapController;
        private readonly ITileMapDataController _mapDataController;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot310TileMapContentProvider _mapContentProvider;
        private readonly ITileMapDataProvider _tileMapDataProvider;
        private readonly ITileMapFactory _tileMapFactory;
        private readonly ITileMapStorage _tileMapStorage;
        private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;
        
        /// <summary>
        /// The scene lookup runs on first access rather than in the constructor. Lazy caches the
        /// found node, so every later tutorial reuses it.
        /// </summary>
        private Lazy<ControlNode> _tileMapHolder;

        public Slot310TileMapResetController(
            Monosyne.Game game,
            Slot310TileMapDataProvider miniMapDataProvider,
            Slot310JohnPetController petController,
            IMiniMapController miniMapController,
            ITileMapDataController mapDataController,
            IEventAggregator eventAggregator,
            Slot310TileMapContentProvider mapContentProvider,
            ITileMapDataProvider tileMapDataProvider,
            ISlotSceneProvider sceneProvider,
            ITileMapFactory tileMapFactory,
            ITileMapStorage tileMapStorage,
            ISlot310CharacterTileMapMovementController characterTileMapMovementController)
        {
            _game = game;
            _miniMapDataProvider = miniMapDataProvider;
            _petController = petController;
            _miniMapController = miniMapController;
            _mapDataController = mapDataController;
            _eventAggregator = eventAggregator;
            _mapContentProvider = mapContentProvider;
            _tileMapDataProvider = tileMapDataProvider;
            _tileMapFactory = tileMapFactory;
            _tileMapStorage = tileMapStorage;
            _characterTileMapMovementController = characterTileMapMovementController;

            _tileMapHolder = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("tilemap_holder"));
        }

        public async Task ResetFlowAsync(CancellationToken token)
        {
            var miniMapTileMapWithMovement = _miniMapDataProvider.GetTileMapWithMovement();
            // The map with movement is preferred; the plain model is used only when the movement
            // value is None.
            var miniMapTileMapModel = TileMapWithMovement.IsNone(miniMapTileMapWithMovement) ? _miniMapDataProvider.GetTileMapModel() : miniMapTileMapWithMovement.Map;
            
            // The mini map starts showing the model read above, before the movement data is
            // updated on the next line. It runs at the same time as the rebuild and is awaited
            // only after ResetAsync finishes.
            var showTask = _miniMapController.ShowAsync(miniMapTileMapModel, token);
            _mapDataController.UpdateTileMapWithMovementData();
            await ResetAsync(token);
            
            await showTask;
            
            var characterUiControl = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
            // The character view is read after ResetAsync, so it comes from the freshly built map.
            // One frame pass runs before it starts idling.
            await _game.NextFrameActionPass;
            await _characterTileMapMovementController.IdleAsync(characterUiControl, 3, token);

            // This second idle call is started without waiting for it, so the tutorial begins
            // while it is still running.
            _characterTileMapMovementController.IdleAsync(characterUiControl, 0, token);
            
            await ShowTutorialAsync(token);
        }

        public async Task ResetAsync(CancellationToken token)
        {
            // The new map is built fully before the old one is touched, so the old map stays in
            // the scene during the async build.
            var newTileMap = await _tileMapFactory.CreateAsync(_tileMapDataProvider.GetTileMapModel(), token);
            var oldTileMap = _tileMapStorage.Get();

            // The old map must be a child of a ContainerNode. With any other parent, the as cast
            // gives null and the next line throws.
            var parentNode = oldTileMap.Parent as ContainerNode;
            parentNode.RemoveChild(oldTileMap, ComponentRemoveMode.DestroyIfOrphaned);
            parentNode.AddChild(newTileMap);

            // Storage is updated before Built is sent, so handlers that read storage get the new
            // map.
            _tileMapStorage.Set(newTileMap);

            _eventAggregator.SendMessage<TileMapNodeEvents.Built>();
            
            await _game.NextFrameActionPass;
        }

        private async Task ShowTutorialAsync(CancellationToken token)
        {
            var tileMapHolder = _tileMapHolder.Value;
        
            // The pet node is attached only for the tutorial. The finally block detaches it even
            // when the tutorial fails or is cancelled.
            tileMapHolder.AddChild(_petController.Node);
            try
            {
                await _petController.TutorialAsync(token);
            }
            finally
            {
                tileMapHolder.RemoveChild(_petController.Node, default(ComponentRemoveMode));
            }
        }
    }
}
