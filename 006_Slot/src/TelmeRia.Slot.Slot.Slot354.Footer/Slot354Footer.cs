/*
 * Swaps in Slot354AutoSpinButtonView as the footer's auto-spin button. It hands the view the
 * condition and response providers, so the button can read the current and previous spin responses
 * when deciding whether the stop stays enabled.
 */
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot354.Footer
{
    public class Slot354Footer : FooterWithFsModeConfiguration
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot354Footer(
            bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;
        }

        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            // A new view is built on each call, using the button node supplied by the base.
            return new Slot354AutoSpinButtonView(button, _eventAggregator, _conditionProvider, _responseProvider);
        }
    }
}
