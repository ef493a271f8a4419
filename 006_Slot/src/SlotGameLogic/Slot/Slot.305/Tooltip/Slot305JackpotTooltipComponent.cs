/*
 * Jackpot tooltip on the same base that reports its own tooltip id and returns false for
 * ShowOnStartCondition, keeping the base button id and passing constructor arguments through.
 */
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Slot.Slot204.Jackpot;

namespace TelmeRia.Slot.Slot.Slot305.Tooltip
{
    internal class Slot305JackpotTooltipComponent : Slot204JackpotTooltipComponent
    {
        protected override bool ShowOnStartCondition => false;
        protected override string TooltipId => "jackpot_tooltip";
        
        public Slot305JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonUpState = null, string buttonDisabledState = null) 
            : base(touchAreaProvider, buttonUpState, buttonDisabledState)
        {
        }
    }
}
