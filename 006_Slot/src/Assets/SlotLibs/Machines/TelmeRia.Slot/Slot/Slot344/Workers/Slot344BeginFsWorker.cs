/*
 * When run, this worker sets the free-spins counter to its start value and then puts it into its
 * show state. Both calls are synchronous, so an already completed task is returned.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot344.Workers
{
    public class Slot344BeginFsWorker : IWorker
    {
        private readonly Slot286FreeSpinsCounterController _counterController;

        public Slot344BeginFsWorker(Slot286FreeSpinsCounterController counterController)
        {
            _counterController = counterController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _counterController.SetStartFreeSpins();
            _counterController.SetShowState();

            return Task.CompletedTask;
        }
    }
}
