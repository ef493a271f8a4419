/*
 * Has the bowl controller initialise its states as one synchronous worker step, then returns an
 * already completed task so the pipeline moves on at once.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot377.Features.BowlCollect;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    public class Slot377ProgressionRestoreWorker : IWorker
    {
        private Slot377BowlController _bowlController;

        public Slot377ProgressionRestoreWorker(Slot377BowlController bowlController)
        {
            _bowlController = bowlController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _bowlController.InitializeStates();
            return Task.CompletedTask;
        }
    }
}
