/*
 * A worker step that shows the free-spins end popup and returns its task. The worker sequence
 * therefore waits for the popup to finish, and the token is passed through so the popup can be
 * cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277SuperFreeSpinEndWorker : IWorker
    {
        private readonly IFreeSpinEndPopupController _freeSpinsEndController;

        public Slot277SuperFreeSpinEndWorker(IFreeSpinEndPopupController freeSpinsEndController)
        {
            _freeSpinsEndController = freeSpinsEndController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _freeSpinsEndController.ShowPopupAsync(token);
        }
    }
}
