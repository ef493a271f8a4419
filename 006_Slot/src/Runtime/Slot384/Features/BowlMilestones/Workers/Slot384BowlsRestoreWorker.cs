/*
 * Passes the worker's own cancellation token straight to the controller's bowl restore, and
 * returns that task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Workers
{
    public class Slot384BowlsRestoreWorker : IWorker
    {
        private readonly ISlot384BowlController _bowlController;

        public Slot384BowlsRestoreWorker(ISlot384BowlController bowlController)
        {
            _bowlController = bowlController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _bowlController.RestoreAsync(token);
        }
    }
}
