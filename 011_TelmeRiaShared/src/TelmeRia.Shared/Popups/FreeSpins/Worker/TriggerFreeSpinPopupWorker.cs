/*
 * Adapts the free-spins start popup controller to the worker interface. DoWorkAsync returns the
 * controller's ShowPopupAsync task directly, so the worker finishes when that task does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Popups.FreeSpins.Worker
{
    public class TriggerFreeSpinPopupWorker : IWorker
    {
        private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;

        public TriggerFreeSpinPopupWorker(IFreeSpinStartPopupController freeSpinStartPopupController)
        {
            _freeSpinStartPopupController = freeSpinStartPopupController;
        }

        /// <summary>
        /// The same token is forwarded, so cancelling the worker cancels the popup call.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token) =>
            _freeSpinStartPopupController.ShowPopupAsync(token);
    }
}
