/*
 * Footer with a total win display and no lines, whose auto-spin button is built as a
 * Slot371FastSpinButtonView instead of the base view.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot371.Footer;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot369.Footer
{
    public class Slot369Footer : FooterWithTotalWinWithoutLines
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot369Footer(
            bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// Replaces the base auto-spin button view. The condition provider kept from the
        /// constructor is passed in together with the inherited event aggregator.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot371FastSpinButtonView(button, _eventAggregator, _conditionProvider);
        }
    }
}
