/*
 * Info tooltip tied to the btn_jackpot button by default, shown on start only when the stop
 * state's current response has no free spins.
 */
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;

namespace TelmeRia.Slot.Slot.Slot141.Denomination
{
    internal class Slot141TooltipComponent : InfoTooltipComponent
    {
        protected override bool ShowOnStartCondition => GameStateMachine.Stop.CurrentResponse.FreeSpins.Count == 0;

        public Slot141TooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonId = "btn_jackpot")
            : base(touchAreaProvider, buttonId)
        {
        }
    }
}
