/*
 * Wraps another re-spins end popup controller and may follow its popup with the re-spins info
 * popup. The wrapped popup always runs first. Once it finishes, a condition fetched at
 * construction decides whether the info popup is opened through the machine popup manager.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.Info;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.End
{
    public class Slot339ShowInfoPopupEndReSpinsPopupControllerDecorator : IReSpinsEndPopupController
    {
        private readonly IReSpinsEndPopupController _reSpinsEndPopupControllerImplementation;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ICondition _isLastProgressive;

        public Slot339ShowInfoPopupEndReSpinsPopupControllerDecorator(
            IConditionProvider conditionProvider,
            IReSpinsEndPopupController reSpinsEndPopupControllerImplementation,
            IMachineOpenPopupManager popupManager)
        {
            _reSpinsEndPopupControllerImplementation = reSpinsEndPopupControllerImplementation;
            _popupManager = popupManager;
            // The condition is looked up once by its key and stored; its state is checked again on
            // each ShowPopupAsync call.
            _isLastProgressive = conditionProvider.GetCondition<ICondition>("IsNextReSpinsSuper");
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            await _reSpinsEndPopupControllerImplementation.ShowPopupAsync(token);

            // Checked only after the wrapped popup completes, so the result reflects the state at
            // that moment; if the wrapped popup throws or is cancelled, no info popup opens.
            if (_isLastProgressive.IsSatisfied())
            {
                await ShowReSpinsInfoPopup(token);
            }
        }

        private Task ShowReSpinsInfoPopup(CancellationToken token)
        {
            // Opens the info popup with no input or result value, as a blocking action of the
            // given command type and source.
            return _popupManager.OpenPopupAsync<Slot339ReSpinsInfoPopupController, Unit, Unit>(
                Unit.Nothing,
                token,
                BlockingActionCommandType.MachineSetGameEvent,
                true,
                BlockingActionSource.NetworkResponse);
        }
    }
}
