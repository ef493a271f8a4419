/*
 * Base for moving a character across a tile map. MoveAsync runs two things in parallel on the same
 * token and completes when both are done. One is the map's in-place move action for the character,
 * driven by the frame pulse. The other is a subclass-defined animation of the character's view of
 * type T.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Screen;
using TelmeRia.Shared.TileMapInfra.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.TileMapInfra.Char
{
    public abstract class CharacterTileMapMovementControllerBase<T> :
        ICharacterTileMapMovementController
        where T : UiControl
    {
        private readonly IFramePulse _framePulse;

        protected CharacterTileMapMovementControllerBase(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        public Task MoveAsync(TileMapNode tileMapNode, Character character, TileIndex target, string direction, CancellationToken token)
        {
            return Task.WhenAll(
                _framePulse.StartActionAsync(tileMapNode.GetMoveCharacterInPlaceAction(character, target), token),
                MoveActionAsync(character.View<T>(), direction, token)
            );
        }

        /// <summary>
        /// Subclasses animate the given view for the move direction; the returned task gates
        /// MoveAsync's completion.
        /// </summary>
        protected abstract Task MoveActionAsync(T characterView, string direction, CancellationToken token);
    }
}
