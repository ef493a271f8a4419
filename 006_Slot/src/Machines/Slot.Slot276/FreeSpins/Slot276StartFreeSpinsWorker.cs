/*
 * Shows the free-spins start popup and returns the popup's own task, so the caller waits until the
 * popup finishes. If IsFreeSpinsStartOrFreeSpins fails, it returns a completed task instead.
 */
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    internal class Slot276StartFreeSpinsWorker : IWorker
    {
        private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;
        private readonly ICondition _isFsStartOrFreeSpins;
        
        public Slot276StartFreeSpinsWorker(IFreeSpinStartPopupController freeSpinStartPopupController, IConditionProvider conditionProvider)
        {
            _freeSpinStartPopupController = freeSpinStartPopupController;
            _isFsStartOrFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStartOrFreeSpins");
        }

        public Task DoWorkAsync(System.Threading.CancellationToken token)
        {
            if (!_isFsStartOrFreeSpins.IsSatisfied())
            {
                return Task.CompletedTask;
            }

            // The condition also holds during running free spins, so the popup is requested on
            // those spins too, not only on the one that triggers them.
            return _freeSpinStartPopupController.ShowPopupAsync(token);
        }
    }
}
