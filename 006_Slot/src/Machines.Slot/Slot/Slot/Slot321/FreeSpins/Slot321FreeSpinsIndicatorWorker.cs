/*
 * Worker step that refreshes the free-spins counter from the current response; it ignores the
 * token and finishes synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot321.FreeSpins
{
    internal class Slot321FreeSpinsIndicatorWorker : IWorker
    {
        private readonly Slot321FreeSpinsIndicatorController _freeSpinsIndicator;
        public Slot321FreeSpinsIndicatorWorker(Slot321FreeSpinsIndicatorController freeSpinsIndicator)
        {
            _freeSpinsIndicator = freeSpinsIndicator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Runs the same refresh the controller performs on the free-spin-to-make-request
            // transition.
            _freeSpinsIndicator.UpdateIndicators();
            return Task.CompletedTask;
        }
    }
}
