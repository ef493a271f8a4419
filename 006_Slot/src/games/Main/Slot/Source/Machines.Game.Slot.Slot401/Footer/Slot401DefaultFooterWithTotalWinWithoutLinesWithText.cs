/*
 * Keeps the base total-win footer but builds its auto-spin button view as
 * Slot384AutoSpinButtonView, passing it the condition provider given as the last constructor
 * argument.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot384.Footer;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot401.Footer
{
    public class Slot401DefaultFooterWithTotalWinWithoutLinesWithText : DefaultFooterWithTotalWinWithoutLinesWithText
    {
        private readonly IConditionProvider _conditionProvider;
        
        /// <summary>
        /// Parameter order is what Slot401DefaultFooterWithGameStateMachineWithText passes through
        /// Activator.CreateInstance. Changing it breaks that reflective lookup.
        /// </summary>
        public Slot401DefaultFooterWithTotalWinWithoutLinesWithText(
            bool autoSpinEnabled, 
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IEventAggregator eventAggregator, 
            IFaceliftFeatureChecker faceliftFeatureChecker, 
            string winBoxText,
            string noWinBoxText, 
            IConditionProvider conditionProvider)
            : base(
                autoSpinEnabled, 
                footerFreeSpinsTotalWinController, 
                eventAggregator, 
                faceliftFeatureChecker, 
                winBoxText, 
                noWinBoxText)
        {
            _conditionProvider = conditionProvider;
        }

        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot384AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }
    }
}
