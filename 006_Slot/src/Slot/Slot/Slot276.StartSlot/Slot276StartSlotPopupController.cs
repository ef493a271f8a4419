/*
 * Start popup that chooses its state from a condition. It creates the StartSlotPopup and
 * initialises it with the default state. It then shows the progression state when the condition is
 * not satisfied, and the anim state otherwise.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.StartSlot;
using ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot276.StartSlot
{
    public class Slot276StartSlotPopupController : ShowStartSlotPopupController
    {
        private ICondition _isProgressiveEnabled;

        public Slot276StartSlotPopupController(
            IConditionProvider conditionProvider,
            ISlotUiControlFactory slotUiControlFactory, 
            IStageHolder stageHolder) : base(slotUiControlFactory, stageHolder, "default")
        {           
            // Holds the IsAlreadyPlayedBet condition, which is checked only during initialisation.
            _isProgressiveEnabled = conditionProvider.GetCondition<ICondition>("IsAlreadyPlayedBet");
        }

        protected override async Task OnInitializeAsync()
        {
            // Cancellation while creating the popup is swallowed, so no custom state is shown.
            try
            {
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<StartSlotPopup>(_cancellationTokenSource.Token);
                _popup.Init("default", true);
                
                // When the condition is not satisfied, progression is shown and the method returns
                // early, so exactly one of the two custom states is shown.
                if (!_isProgressiveEnabled.IsSatisfied())
                {
                    _popup.ShowCustomState("progression");
                    return;
                }
                
                _popup.ShowCustomState("anim");
            }       
            catch (OperationCanceledException)
            {
            }
        }
    }
}
