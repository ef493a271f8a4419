/*
 * Runs the character's fall past the map edge by moving the character node to the target tile
 * while the character view plays its out-of-bounds animation in the given direction.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Ext;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot310.Map.OutOfBoundsFlow
{
    public class Slot310JohnOutOfBoundsController
    {
        private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;

        public Slot310JohnOutOfBoundsController(
            ISlot310CharacterTileMapMovementController characterTileMapMovementController)
        {
            _characterTileMapMovementController = characterTileMapMovementController;
        }

        public Task FallAsync(TileMapNode map, Character character, Slot310CharacterUiControl characterView,
            TileIndex target, string direction, CancellationToken token)
        {
            // Both parts start together and the task finishes when both do; if either faults, the
            // combined task faults. The token reaches only the animation, not the in-place map
            // move.
            return Task.WhenAll(
                map.MoveCharacterInPlaceAsync(character, target),
                _characterTileMapMovementController.OutOfBoundsAsync(characterView, direction, token)
            );
        }
    }
}
