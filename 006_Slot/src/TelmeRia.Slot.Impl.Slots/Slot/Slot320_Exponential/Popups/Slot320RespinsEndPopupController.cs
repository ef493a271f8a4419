/*
 * Customizes the re-spins end popup. It passes the win amount from the DTO to the popup and then
 * sets the popup's state: "respins_double" when the "CurrentRsIsSuperRs" condition holds, and
 * "respins" otherwise.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.End;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.End;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot320.Popups
{
    public class Slot320RespinsEndPopupController : SplitedPopupsReSpinsEndPopupController
    {
        private const string ReSpinsState = "respins";

        private const string SuperReSpinsState = "respins_double";

        private readonly ICondition _isSuperReSpinsCondition;

        public Slot320RespinsEndPopupController(IConditionProvider conditionProvider, ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, EndReSpinPopupDto reSpinPopupDto) : base(slotUiControlFactory, stageHolder, reSpinPopupDto)
        {
            _isSuperReSpinsCondition = conditionProvider.GetCondition<ICondition>("CurrentRsIsSuperRs");
        }

        protected override void CustomizePopup(EndReSpinsPopup popup)
        {
            // The popup is initialized with the win amount in both cases, before the state branch.
            popup.Init(ReSpinPopupDto.WinAmount);

            // The condition is checked when the popup is customized, not when the controller is
            // built.
            if (_isSuperReSpinsCondition.IsSatisfied())
            {
                popup.SetState(SuperReSpinsState);
                // The early return stops the plain "respins" state from being set after the double
                // state.
                return;
            }

            popup.SetState(ReSpinsState);
        }
    }
}
