/*
 * Worker for the "FreeSpinsEnd" state step. Its whole job is to show the free-spins end popup, and
 * it returns the controller's task directly, so completion and cancellation follow that popup.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot283.Workers
{
    public class Slot283FreeSpinsEndWorker : IWorker
    {
        private readonly IFreeSpinEndPopupController _fsController;

        public Slot283FreeSpinsEndWorker(IFreeSpinEndPopupController fsController)
        {
            _fsController = fsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _fsController.ShowPopupAsync(token);
        }
    }
}
