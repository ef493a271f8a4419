/*
 * Worker that updates the free spins indicator once and then finishes at once.
 */
namespace TelmeRia.Slot.Slot.Slot340.FreeSpins.Workers
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;

    internal class Slot340FreeSpinsIndicatorWorker : IWorker
    {
        private readonly Slot340FreeSpinsIndicatorController _freeSpinsIndicator;

        public Slot340FreeSpinsIndicatorWorker(Slot340FreeSpinsIndicatorController freeSpinsIndicator)
        {
            _freeSpinsIndicator = freeSpinsIndicator;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _freeSpinsIndicator.UpdateIndicator();
            return Task.CompletedTask;
        }
    }
}
