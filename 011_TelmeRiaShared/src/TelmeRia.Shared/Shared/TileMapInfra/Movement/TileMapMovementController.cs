/*
 * Plays a character's movement across a tile map by running pre and post hooks around each step.
 * The movement processor brackets the whole run. The move-set processor brackets each set of
 * completed moves. The single-move processor wraps each move the character controller makes. Every
 * step is awaited in turn, so one move finishes before the next one starts, and the order of hooks
 * is fixed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Char;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using Monosyne;
using Monosyne.Scene.V3.Iso;
using Monosyne.Storage;
using Slots.Common.Helpers;

namespace TelmeRia.Shared.TileMapInfra.Movement
{
    public class TileMapMovementController : ITileMapMovementController
    {
        private readonly ITileMapSingleMoveProcessor _tileMapSingleMoveProcessor;
        private readonly ITileMapMovementProcessor _tileMapMovementProcessor;
        private readonly ITileMapSingleMoveSetProcessor _singleMoveSetProcessor;
        private readonly ICharacterTileMapMovementController _characterTileMapMovementController;

        public TileMapMovementController(
            ITileMapSingleMoveProcessor tileMapSingleMoveProcessor, 
            ITileMapMovementProcessor tileMapMovementProcessor,
            ITileMapSingleMoveSetProcessor singleMoveSetProcessor,
            ICharacterTileMapMovementController characterTileMapMovementController)
        {
            _tileMapSingleMoveProcessor = tileMapSingleMoveProcessor;
            _tileMapMovementProcessor = tileMapMovementProcessor;
            _singleMoveSetProcessor = singleMoveSetProcessor;
            _characterTileMapMovementController = characterTileMapMovementController;
        }

        public async Task MoveAsync(
            TileMapNode mapNode, 
            Character character, 
            IList<CompletedMoves> completedMovesSet, 
            CancellationToken token)
        {
            await _tileMapMovementProcessor.PreProcessAsync(token).WithCancellation(token);
            // With an empty list, only the outer pre and post hooks run.
            for (var i = 0; i < completedMovesSet.Count; i++)
            {
                // The move-set hooks are awaited directly, without WithCancellation.
                await _singleMoveSetProcessor.PreProcessAsync(token);
                
                foreach (var completedMove in completedMovesSet[i].Moves)
                {
                    // For each move the order is always pre-process, then the actual move, then
                    // post-process.
                    await _tileMapSingleMoveProcessor.PreProcessAsync(completedMove.Move, token).WithCancellation(token);
                    // The character controller gets the destination tile from the completed move
                    // and the move's direction as its ToString text.
                    await _characterTileMapMovementController.MoveAsync(mapNode, character, completedMove.Destination,
                        completedMove.Move.Direction.ToString(), token);
                    await _tileMapSingleMoveProcessor.PostProcessAsync(completedMove.Move, token).WithCancellation(token);
                }
                
                // Runs once per set after all its moves, even when Moves is empty.
                await _singleMoveSetProcessor.PostProcessAsync(token);
            }
            
            await _tileMapMovementProcessor.PostProcessAsync(token).WithCancellation(token);
        }
    }
}
