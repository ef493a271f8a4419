using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Movement
{
    /// <summary>
    /// The main goal of this interface is to move character on tilemap.
    /// </summary>
    public interface ITileMapMovementController
    {
        /// <param name="mapNode">Tile map node.</param>
        /// <param name="character">Character to move.</param>
        /// <param name="completedMovesSet">Set of completed moves.</param>
        /// <param name="token">Cancellation token.</param>
        Task MoveAsync(TileMapNode mapNode, 
            Character character, 
            IList<CompletedMoves> completedMovesSet,
            CancellationToken token);
    }
}
