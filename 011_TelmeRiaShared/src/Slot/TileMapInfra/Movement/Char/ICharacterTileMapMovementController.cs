using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Char
{
    /// <summary>
    /// The main goal of this interface is to move characters on the board.
    /// </summary>
    public interface ICharacterTileMapMovementController
    {
        /// <summary>
        /// Move character on the board
        /// </summary>
        /// <param name="tileMapNode">The board</param>
        /// <param name="character">The character</param>
        /// <param name="target">Target tile for movement</param>
        /// <param name="direction">Direction of movement</param>
        /// <param name="token">Cancellation token for Cancel operation</param>
        Task MoveAsync(TileMapNode tileMapNode, Character character, TileIndex target, string direction, CancellationToken token);
    }
}
