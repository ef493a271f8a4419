/*
 * Sets up the re-spins start popup. It uses "respins" as the start state, or "respins_double" when
 * the "CurrentRsIsSuperRs" condition holds. It always sets "last_respin" as the last state, then
 * initializes the popup with the maximum and current re-spin counts from the DTO.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.Start;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot320.Popups
{
    public class Slot320SplitedPopupsReSpinsStartPopupController : SplitedPopupsReSpinsStartPopupController
    {
        private const string SuperReSpinsState = "respins_double";
        private readonly ICondition _isSuperReSpinsCondition;

        public Slot320SplitedPopupsReSpinsStartPopupController(IConditionProvider conditionProvider, ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder, StartReSpinPopupDto reSpinPopupDto) : base(slotUiControlFactory, stageHolder, reSpinPopupDto)
        {
            _isSuperReSpinsCondition = conditionProvider.GetCondition<ICondition>("CurrentRsIsSuperRs");
        }

        protected override void CustomizePopup(StartReSpinPopup popup)
        {
            // The plain state is set every time. When the condition holds, a second call with the
            // double state follows it.
            popup.SetStartState("respins");
            
            if (_isSuperReSpinsCondition.IsSatisfied())
            {
                popup.SetStartState(SuperReSpinsState);
            }
            
            // The last state is set whatever the condition result.
            popup.SetLastState("last_respin");
            // The current count is converted to long for Init's second argument.
            popup.Init(ReSpinPopupDto.MaxReSpinsCount, (long)ReSpinPopupDto.CurrentReSpinsCount);
        }
    }
}
