/*
 * Worker step that shows the free-spin start popup and completes when the popup's task completes.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369TriggerFreeSpinPopupWorker : IWorker
    {
        private readonly ISlot369FreeSpinStartPopupController _freeSpinStartPopupController;

        public Slot369TriggerFreeSpinPopupWorker(ISlot369FreeSpinStartPopupController freeSpinStartPopupController)
        {
            _freeSpinStartPopupController = freeSpinStartPopupController;
        }

        public System.Threading.Tasks.Task DoWorkAsync(CancellationToken token)
        {
            // The worker adds nothing of its own: it returns the controller's task, and the token
            // is passed through.
            return _freeSpinStartPopupController.ShowPopupAsync(token);
        }
    }
}
