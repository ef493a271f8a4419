/*
 * Wraps the end-of-respins popup controller as a worker, so a worker sequence can show that popup
 * as one awaitable step.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Popups.ReSpins.Workers
{
    public class EndReSpinPopupWorker : IWorker
    {
        private readonly IReSpinsEndPopupController _popupController;

        public EndReSpinPopupWorker(IReSpinsEndPopupController popupController)
        {
            _popupController = popupController;
        }
        
        /// <summary>
        /// Returns the controller's task directly, so this step ends when the popup task ends.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            return _popupController.ShowPopupAsync(token);
        }
    }
}
