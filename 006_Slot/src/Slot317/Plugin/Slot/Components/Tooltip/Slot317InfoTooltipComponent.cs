/*
 * Reuses the Slot305 info tooltip with three overrides: it reports false for the show-on-start
 * condition and binds to the "info_tooltip" tooltip and "btn_info" button ids.
 */
using TelmeRia.Slot.Slot.Slot305.Tooltip;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;

namespace TelmeRia.Slot.Slot.Slot317
{
    internal class Slot317InfoTooltipComponent : Slot305InfoTooltipComponent
    {
        protected override bool ShowOnStartCondition => false;

        protected override string TooltipId => "info_tooltip";

        protected override string ButtonId => "btn_info";

        /// <summary>
        /// The optional button states go to the base unchanged and default to null.
        /// </summary>
        public Slot317InfoTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonUpState = null,
            string buttonDisabledState = null)
            : base(touchAreaProvider, buttonUpState, buttonDisabledState)
        {
        }
    }
}
