/*
 * Decides between the free spins start popup and the re-trigger popup using the
 * ReTriggerFreeSpinsPopup condition. The condition is fetched once in the constructor and checked
 * on every ShowPopupAsync call. On a re-trigger, the call goes straight to the re-trigger
 * controller with no transition. Otherwise the transition plays, then the start popup opens, and
 * then the transition returns to its default state.
 */
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
namespace TelmeRia.Slot.Slot.Slot340.FreeSpins.Popup
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Shared.Popups.FreeSpins.Controllers;

    public class Slot340FreeSpinsStartReTriggerPopupControllerDecorator : IFreeSpinStartPopupController
    {
        private readonly IFreeSpinReTriggerPopupController _fsReTriggerController;
        private readonly IFreeSpinStartPopupController _fsStartPopupController;
        private readonly Slot340FreeSpinsTransitionController _transitionController;
        private readonly ICondition _isFreeSpinsReTrigger;

        public Slot340FreeSpinsStartReTriggerPopupControllerDecorator(
            IConditionProvider conditionProvider,
            IFreeSpinReTriggerPopupController fsReTriggerController,
            IFreeSpinStartPopupController fsStartPopupController,
            Slot340FreeSpinsTransitionController transitionController)
        {
            _fsReTriggerController = fsReTriggerController;
            _fsStartPopupController = fsStartPopupController;
            _transitionController = transitionController;
            _isFreeSpinsReTrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            if (_isFreeSpinsReTrigger.IsSatisfied() is false)
            {
                return ShowBeginPopupAsync(token);
            }

            return ShowRetriggerPopupAsync(token);
        }

        private Task ShowRetriggerPopupAsync(CancellationToken token)
        {
            return _fsReTriggerController.ShowPopupAsync(token);
        }

        /// <summary>
        /// Cancelling the transition is swallowed, so the start popup is still shown after a
        /// cancelled transition. The transition is set back to default only after the start popup
        /// task finishes.
        /// </summary>
        private async Task ShowBeginPopupAsync(CancellationToken token)
        {
            try
            {
                await _transitionController.ShowAsync(token);
            }
            catch (System.OperationCanceledException)
            {

            }

            await _fsStartPopupController.ShowPopupAsync(token);
            _transitionController.Default();
        }
    }
}
