/*
 * Tooltip that reuses the jackpot tooltip base unchanged except for the tooltip and button ids it
 * reports; the optional button states go straight to the base constructor.
 */
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Slot.Slot204.Jackpot;

namespace TelmeRia.Slot.Slot.Slot305.Tooltip
{
    internal class Slot305InfoTooltipComponent : Slot204JackpotTooltipComponent
    {
        protected override string TooltipId => "info_tooltip";
        protected override string ButtonId => "btn_info";
        
        public Slot305InfoTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonUpState = null, string buttonDisabledState = null) 
            : base(touchAreaProvider, buttonUpState, buttonDisabledState)
        {
        }
    }
}
