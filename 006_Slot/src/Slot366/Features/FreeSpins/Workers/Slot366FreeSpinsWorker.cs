/*
 * Fills a worker slot with no effect: DoWorkAsync returns an already completed task and ignores
 * the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot366.Features.FreeSpins.Workers
{
    public class Slot366FreeSpinsWorker : IWorker
    {
        public Task DoWorkAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
