/*
 * Worker step that refreshes the free-spins counter from the current response, showing the
 * response count minus one, and completes synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286UpdateCounterWorker : IWorker
    {
        private readonly Slot286FreeSpinsCounterController _counterController;

        public Slot286UpdateCounterWorker(Slot286FreeSpinsCounterController counterController)
        {
            _counterController = counterController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // With a response count of 5 the counter shows 4.
            _counterController.UpdateCurrentFreeSpins();
            return Task.CompletedTask;
        }
    }
}
