/*
 * A footer that differs from the Slot317 footer only in its auto-spin button. It builds that
 * button as a Slot356AutoSpinButtonView sharing the footer's event aggregator and condition
 * provider, which lets the button read the respin condition.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot317.Footer;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Slot.Slot356.Footer
{
    internal class Slot356Footer : Slot317Footer
    {
        public Slot356Footer(bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker, conditionProvider)
        {
        }
        
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot356AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }
    }
}
