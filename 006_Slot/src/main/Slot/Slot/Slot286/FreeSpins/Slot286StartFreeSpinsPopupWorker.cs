/*
 * Worker step that shows the free-spins start popup unless the "IsModeExtraSpins" condition holds,
 * in which case it completes at once. The begin worker checks the same condition, so a retrigger
 * skips both the popup and the mode switch.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286StartFreeSpinsPopupWorker : IWorker
    {
        private readonly IFreeSpinStartPopupController _fsStartPopupController;
        private readonly ICondition _isReTrigger;

        public Slot286StartFreeSpinsPopupWorker(
            IConditionProvider conditionProvider,
            IFreeSpinStartPopupController fsStartPopupController)
        {
            _fsStartPopupController = fsStartPopupController;
            _isReTrigger = conditionProvider.GetCondition<ICondition>("IsModeExtraSpins");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _isReTrigger.IsSatisfied()
                ? Task.CompletedTask
                : _fsStartPopupController.ShowPopupAsync(token);
        }
    }
}
