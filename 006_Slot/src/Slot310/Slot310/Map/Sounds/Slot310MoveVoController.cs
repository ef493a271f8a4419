/*
 * Turns the moves on the tile map into a VO cue. It adds up the move counts of every
 * completed-move entry, does nothing when the total is zero, and otherwise posts that total capped
 * at 6 to the map sound controller.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;

namespace TelmeRia.Slot.Slot.Slot310.Map.Sounds
{
    public class Slot310MoveVoController
    {
        private readonly Slot310MapSoundController _soundController;
        private readonly ITileMapDataProvider _dataProvider;

        public Slot310MoveVoController(Slot310MapSoundController soundController, ITileMapDataProvider dataProvider)
        {
            _soundController = soundController;
            _dataProvider = dataProvider;
        }

        public Task PostMoveAsync(CancellationToken token)
        {
            var sum = _dataProvider.GetTileMapWithMovement().CompletedMoves.Select(i => i.Moves.Count).Sum();
            if (sum == 0)
            {
                return Task.CompletedTask;
            }

            // For example, entries holding 2, 3 and 4 moves sum to 9 and post 6, while a single
            // 1-move entry posts 1.
            return _soundController.PostMoveAsync(Math.Min(sum, 6), token);
        }
    }
}
