/*
 * Background component for this slot that passes a fixed "respin" value to the base and, in free
 * spins, picks a background state for each free-spin mode.
 */
using TelmeRia.Slot.Components;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot249
{
    internal class Slot249CustomBackgroundComponent : CustomBackgroundComponent
    {
        public Slot249CustomBackgroundComponent(string backgroundId, string regularBackground, string freeSpinBackground) : 
            base(backgroundId, regularBackground, freeSpinBackground, "respin")
        {
        }

        protected override void ShowFreeSpinBackground()
        {
            // The event name is the free-spin background name with the response's free-spin mode
            // id appended, so each mode needs a matching state in the background state machine.
            _background.PostStateMachineEvent(_freeSpinBackground + CurrentResponse.freeSpinModeId);
        }
    }
}
