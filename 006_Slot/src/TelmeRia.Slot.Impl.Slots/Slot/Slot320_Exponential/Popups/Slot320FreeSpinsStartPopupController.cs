/*
 * Picks the state shown by the free spins start popup. When the condition registered as
 * "CurrentRsIsSuperRs" is satisfied, the popup shows the custom "freespins_double" state.
 * Otherwise the base class chooses the state as usual.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot320.Popups
{
    public class Slot320FreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupController
    {
        private const string DoubleFreeSpinsState = "freespins_double";

        private readonly ICondition _isSuperReSpinsCondition;

        public Slot320FreeSpinsStartPopupController(IConditionProvider conditionProvider, ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto) : base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
            // The condition is looked up once here but checked on each show, so the choice follows
            // the game state at show time.
            _isSuperReSpinsCondition = conditionProvider.GetCondition<ICondition>("CurrentRsIsSuperRs");
        }

        protected override void SetPopupShowState()
        {
            if (_isSuperReSpinsCondition.IsSatisfied())
            {
                Popup.ShowCustomState(DoubleFreeSpinsState);
                // Returning here keeps the base selection from running after the custom state is
                // applied.
                return;
            }

            base.SetPopupShowState();
        }
    }
}
