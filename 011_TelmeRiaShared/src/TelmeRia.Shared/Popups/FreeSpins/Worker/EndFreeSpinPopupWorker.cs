/*
 * Adapts the free-spins end popup controller to the worker interface by returning its
 * ShowPopupAsync task, so awaiting DoWorkAsync waits for that call.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Popups.FreeSpins.Worker
{
    public class EndFreeSpinPopupWorker :  IWorker
    {
        private readonly IFreeSpinEndPopupController _endPopupController;

        public EndFreeSpinPopupWorker(IFreeSpinEndPopupController endPopupController)
        {
            _endPopupController = endPopupController;
        }

        /// <summary>
        /// The token is passed through unchanged.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token) =>
            _endPopupController.ShowPopupAsync(token);
    }
}
