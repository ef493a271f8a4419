/*
 * Worker that shows the respins start popup: it passes the cancellation token to the popup
 * controller and returns that task, so the work ends when the popup's own task does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot74.ReSpins
{
    public class Slot74ReSpinsStartPopupWorker : IWorker
    {
        private readonly IReSpinsStartPopupController _reSpinsStartController;

        public Slot74ReSpinsStartPopupWorker(IReSpinsStartPopupController reSpinsStartController)
        {
            _reSpinsStartController = reSpinsStartController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _reSpinsStartController.ShowPopupAsync(token);
        }
    }
}
