/*
 * Awaits the free-spin end popup, passing the cancellation token through, and only after that task
 * completes does it return the free-spins counter to its default state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot344.Workers
{
    public class Slot344EndFsWorker : IWorker
    {
        private readonly Slot286FreeSpinsCounterController _counterController;
        private readonly IFreeSpinEndPopupController _freeSpinsEndController;

        public Slot344EndFsWorker(IFreeSpinEndPopupController freeSpinsEndController,
            Slot286FreeSpinsCounterController counterController)
        {
            _freeSpinsEndController = freeSpinsEndController;
            _counterController = counterController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _freeSpinsEndController.ShowPopupAsync(token);

            // If the popup task is cancelled or throws, the exception leaves before this line
            // runs, so the counter keeps its earlier state.
            _counterController.SetDefaultState();
        }
    }
}
