/*
 * Implements the single-move processor hooks as no-ops. Each of the three stages returns an
 * already completed task, so a movement loop that awaits them continues at once and does no extra
 * work.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;

namespace TelmeRia.Shared.TileMapInfra.Movement
{
    public class NullTileMapSingleMoveProcessor : ITileMapSingleMoveProcessor
    {
        public Task PreProcessAsync(Move move, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        public Task ProcessAsync(Move move, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        public Task PostProcessAsync(Move move, CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
