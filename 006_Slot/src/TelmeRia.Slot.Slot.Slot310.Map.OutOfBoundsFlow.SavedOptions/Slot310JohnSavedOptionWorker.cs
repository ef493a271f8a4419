/*
 * Plays the out-of-bounds sequence in which the character is saved. It disables the minimap
 * button, plays the same fall as the not-saved case, then shows the mermaid restore inside the
 * tile map holder. Next come the character's lose-out animation and the minimap. The character is
 * then placed back at the map's current position and, one frame later, reset and set to idle
 * before the button is enabled again. Every step is awaited in order except the final idle
 * animation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.Ext;
using TelmeRia.Shared.TileMapInfra.MiniMap;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.Data;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using TelmeRia.Slot.Slot.Slot310.MiniMap.MiniMapButton;
using Monosyne.Scene.V3;
using Monosyne;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.ItemFactory;
using TelmeRia.Shared.TileMapInfra.Movement;
using TelmeRia.Shared.TileMapInfra.Storage;
using Monosyne.Threading;

namespace TelmeRia.Slot.Slot.Slot310.Map.OutOfBoundsFlow.SavedOptions
{
    public class Slot310JohnSavedOptionWorker : IWorker
    {
        private readonly Monosyne.Game _game;
        private readonly Slot310MermaidController _mermaidController;
        private readonly Slot310JohnOutOfBoundsController _outOfBoundsController;
        private readonly Slot310TileMapDataProvider _tilesProvider;
        private readonly IMiniMapController _miniMapController;
        private readonly Slot310TileMapContentProvider _mapContentProvider;
        private readonly ITileMapStorage _mapStorage;
        private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;
        private readonly ITileMapDataProvider _mapDataProvider;
        private readonly Slot310MiniMapButtonController _miniMapButtonController;
        /// <summary>
        /// The holder is looked up on first use, not at construction, so the scene needs to contain
        /// "tilemap_holder" only by the time DoWorkAsync runs.
        /// </summary>
        private Lazy<ControlNode> _tileMapHolder;

        public Slot310JohnSavedOptionWorker(
            Monosyne.Game game,
            Slot310MermaidController mermaidController,
            ISlotSceneProvider sceneProvider,
            Slot310JohnOutOfBoundsController outOfBoundsController,
            Slot310TileMapDataProvider tilesProvider,
            IMiniMapController miniMapController,
            Slot310TileMapContentProvider mapContentProvider,
            ISlot310CharacterTileMapMovementController characterTileMapMovementController, ITileMapDataProvider mapDataProvider, Slot310MiniMapButtonController miniMapButtonController)
        {
            _game = game;
            _mermaidController = mermaidController;
            _outOfBoundsController = outOfBoundsController;
            _tilesProvider = tilesProvider;
            _miniMapController = miniMapController;
            _mapContentProvider = mapContentProvider;
            _characterTileMapMovementController = characterTileMapMovementController;
            _mapDataProvider = mapDataProvider;
            _miniMapButtonController = miniMapButtonController;
            _tileMapHolder = new Lazy<ControlNode>(() =>
                sceneProvider.SlotScene.FindById<ControlNode>("tilemap_holder"));
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            //по сути говорим о том, что мерманес уезжает с фс, поэтому надо блочить миникарту
            _miniMapButtonController.Disable();
            // This snapshot gives both the out-of-bounds tiles and, later, the position the
            // character is returned to.
            var tileMapWithMovement = _mapDataProvider.GetTileMapWithMovement();
            var outOfBounds = tileMapWithMovement.OutOfBoundsModel;
            var offset = outOfBounds.Out.Column - outOfBounds.Edge.Column;
            var characterView = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
            var character = _mapContentProvider.GetCharacter(0);
            // As in the not-saved case, the target is one column beyond the out tile; offset 1
            // from Out.Column 6 gives column 7.
            var target = new TileIndex(outOfBounds.Out.Column+offset, outOfBounds.Out.Row);
            await _outOfBoundsController.FallAsync(_mapContentProvider.TileMapNode, character, characterView, target, (offset+1).ToString(), token);
                
            // The mermaid node is attached to the holder only while its restore plays and is
            // removed before the character's lose-out animation.
            _tileMapHolder.Value.AddChild(_mermaidController.Node);
            await _mermaidController.RestoreAsync(token);
            _tileMapHolder.Value.RemoveChild(_mermaidController.Node);
            await _characterTileMapMovementController.LoseOutAsync(characterView, token);
                
            _mermaidController.Empty();
                
            // The minimap reads its map from the Slot310 data provider, not from the snapshot
            // taken above.
            await _miniMapController.ShowAsync(_tilesProvider.GetTileMapWithMovement().Map, token);
                
            // The character is moved back to CurrentPosition from the snapshot read at the start
            // of the method.
            _mapContentProvider.TileMapNode.SetCharacterPosition(character, tileMapWithMovement.Map.CurrentPosition);
                
            // One frame pass is awaited between the position change and the reset animation.
            await _game.NextFrameActionPass;
                
            await _characterTileMapMovementController.LoseResetAsync(characterView, token);
            // Idle is started without being awaited, so the button is enabled right after it
            // begins; if an earlier step throws or is cancelled, the button stays disabled.
            _characterTileMapMovementController.IdleAsync(characterView, 0, token);
            _miniMapButtonController.Enable();
        }
    }
}
