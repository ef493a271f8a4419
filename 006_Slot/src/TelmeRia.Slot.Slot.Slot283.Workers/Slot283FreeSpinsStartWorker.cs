/*
 * Worker for the "FreeSpinsStart" step, which runs for the "Scatter" state. It returns the start
 * popup controller's task directly, so the step lasts exactly as long as that popup.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot283.Workers
{
    public class Slot283FreeSpinsStartWorker : IWorker
    {
        private readonly IFreeSpinStartPopupController _fsStartPopupController;

        public Slot283FreeSpinsStartWorker(IFreeSpinStartPopupController fsStartPopupController)
        {
            _fsStartPopupController = fsStartPopupController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _fsStartPopupController.ShowPopupAsync(token);
        }
    }
}
