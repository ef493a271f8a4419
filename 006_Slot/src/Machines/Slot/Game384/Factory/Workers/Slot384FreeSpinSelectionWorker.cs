/*
 * Shows the free-spins start popup and awaits its task when the selection condition holds;
 * otherwise completes without doing anything.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot384.Workers
{
    public class Slot384FreeSpinSelectionWorker : IWorker
    {
        private readonly ICondition _freeSpinSelection;
        private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;

        public Slot384FreeSpinSelectionWorker(
            IConditionProvider conditionProvider,
            IFreeSpinStartPopupController freeSpinStartPopupController)
        {
            _freeSpinStartPopupController = freeSpinStartPopupController;
            // The condition is fetched once at construction and checked again on each run.
            _freeSpinSelection = conditionProvider.GetCondition<ICondition>("IsFreeSpinsSelection");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (_freeSpinSelection.IsSatisfied())
            {
                await _freeSpinStartPopupController.ShowPopupAsync(token);
            }
        }
    }
}
