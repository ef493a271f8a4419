/*
 * Narrows the inherited jackpot tooltip: it shows at start only when the current stop response has
 * no respins pending, and EnableTooltip does nothing during autospins.
 */
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Slot.Slot171.BreakingTiles;

namespace TelmeRia.Slot.Slot.Slot180
{
    internal class Slot180TooltipComponent : Slot171TooltipComponent
    {
        protected override bool ShowOnStartCondition =>
            base.ShowOnStartCondition && GameStateMachine.Stop.CurrentResponse.ReSpinCount == 0;

        public Slot180TooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonId = "btn_jackpot")
            : base(touchAreaProvider, buttonId)
        {
        }

        protected override void EnableTooltip()
        {
            if (!MachineEnvironment.SlotState.IsAutospins)
            {
                base.EnableTooltip();
            }
        }
    }
}
