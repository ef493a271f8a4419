/*
 * Default footer variant that builds its auto-spin button as a Slot366AutoSpinButtonView, handing
 * it the condition provider received at construction.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot364;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using Slots.Common.UI;

namespace TelmeRia.Slot.Slot.Slot366.Features.Footer
{
    internal class Slot366Footer : DefaultFooterWithTotalWinWithoutLinesWithText
    {
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Parameter order and types must match the seven arguments
        /// Slot366FooterWithGameStateMachineWithText passes to Activator.CreateInstance; a mismatch
        /// fails only at runtime, when no matching constructor is found.
        /// </summary>
        public Slot366Footer(bool autoSpinEnabled,
                             IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
                             IEventAggregator eventAggregator,
                             IFaceliftFeatureChecker faceliftFeatureChecker, string winBoxText,
                             string noWinBoxText, IConditionProvider conditionProvider) : base(
            autoSpinEnabled, footerFreeSpinsTotalWinController, eventAggregator, faceliftFeatureChecker, winBoxText,
            noWinBoxText)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// Uses the event aggregator kept by the base class and the provider stored by this
        /// constructor.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(Monosyne.Scene.V3.Widgets.ButtonNode button)
        {
            return new Slot366AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }
    }
}
