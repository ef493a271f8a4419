/*
 * Hooks that run before and after a character's tile map movement. PreProcessAsync loads the first
 * win line's icon indexes, shifted to reel numbers, into the highlight controller and then plays
 * the move voice-over. PostProcessAsync checks the tile map data for an out-of-bounds result. If
 * there is one, it moves the character one more tile in the direction it left. Otherwise it starts
 * the idle animation and waits a fixed time.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.TileMapInfra.Char;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Ext;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Shared.TileMapInfra.Movement;
using TelmeRia.Shared.TileMapInfra.Storage;
using TelmeRia.Slot.Slot.Slot310.Configs;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.HighLight;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using Monosyne;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot310.Map.Movement
{
    public class Slot310TileMapMovementProcessor : ITileMapMovementProcessor
    {
        private readonly Slot310MoveVoController _moveVoController;
        private readonly ISlot310CharacterTileMapMovementController _characterMovementController;
        private readonly ICharacterTileMapMovementController _characterTileMapMovementController;
        private readonly ITileMapDataProvider _mapDataProvider;
        private readonly ITileMapStorage _tileMapStorage;
        private readonly Slot310HighLightController _highLightController;
        private readonly ISlot310RegularConfig _reelConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Wait length passed to GameTimer.Wait after idle starts.
        /// </summary>
        private const int duration = 100;
        
        public Slot310TileMapMovementProcessor(
            Slot310MoveVoController moveVoController,
            ISlot310CharacterTileMapMovementController characterMovementController,
            ICharacterTileMapMovementController characterTileMapMovementController,
            ITileMapDataProvider mapDataProvider,
            ITileMapStorage tileMapStorage,
            Slot310HighLightController highLightController,
            ISlot310RegularConfig reelConfig,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _moveVoController = moveVoController;
            _characterMovementController = characterMovementController;
            _characterTileMapMovementController = characterTileMapMovementController;
            _mapDataProvider = mapDataProvider;
            _tileMapStorage = tileMapStorage;
            _highLightController = highLightController;
            _reelConfig = reelConfig;
            _responseProvider = responseProvider;
        }

        public Task PreProcessAsync(CancellationToken token)
        {
            // Each icon index is lowered by ReelCount; with ReelCount 5, indexes 7, 8 and 9 become
            // 2, 3 and 4. Select is lazy, so the subtraction happens as the highlight controller
            // steps through. First() throws if the response has no win lines.
            _highLightController.SetReelNumbers(_responseProvider.Current.WinLines.First().IconsIndexes.Select(i => i - _reelConfig.ReelCount));
            return _moveVoController.PostMoveAsync(token);
        }

        public Task PostProcessAsync(CancellationToken token)
        {
            var mapNode = _tileMapStorage.Get();
            var character = mapNode.Characters.First();
            var characterView = character.View<Slot310CharacterUiControl>();
            var outOfBoundsModel = _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel;
            // Any model other than the none value means the character left the map edge.
            if (!OutOfBoundsModel.IsNone(outOfBoundsModel))
            {
                return MoveSameDirectionAsync(mapNode, character, outOfBoundsModel, token);
            }
            return IdleAsync(characterView, token);
        }

        private Task IdleAsync(Slot310CharacterUiControl characterView, CancellationToken token)
        {
            // The idle task is not awaited; the caller waits only for the fixed timer, not for the
            // animation.
            _characterMovementController.IdleAsync(characterView, 0, token);
            return GameTimer.Wait(duration, null,token);
        }

        private Task MoveSameDirectionAsync(TileMapNode mapNode, Character character, OutOfBoundsModel outOfBoundsModel, CancellationToken token)
        {
            // The column difference picks the side: Out.Column 6 and Edge.Column 5 give 1 and NE;
            // 4 and 5 give -1 and NW; a difference of 0 also gives NW.
            var offset = outOfBoundsModel.Out.Column - outOfBoundsModel.Edge.Column;
            var direction = offset>0 ? IsoDirection.NE : IsoDirection.NW;
            // The direction is passed as the enum name, "NE" or "NW".
            return _characterTileMapMovementController.MoveAsync(mapNode, character, outOfBoundsModel.Out, direction.ToString(), token);
        }
    }
}
