/*
 * Worker that shows only the next jackpot popup through the jackpot popup controller, unlike the
 * processing worker, which loops until the queue is empty.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Popups.Jackpot.Workers
{
    public class JackpotShowNextPopupWorker : IWorker
    {
        private readonly IJackpotPopupController _popupController;

        public JackpotShowNextPopupWorker(IJackpotPopupController popupController)
        {
            _popupController = popupController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _popupController.ShowPopupAsync(token);
        }
    }
}
