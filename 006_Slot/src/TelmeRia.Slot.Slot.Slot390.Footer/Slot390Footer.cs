/*
 * Footer for this slot that installs the respin-aware auto-spin button and mutes parts of the
 * footer while fast spin is enabled. The IsFastSpinEnabled condition is resolved once in the
 * constructor and checked on each call. While it holds, zero-amount win updates and the return to
 * idle spin are skipped; everything else goes to the base footer.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot390.Footer
{
    public class Slot390Footer : DefaultFooterWithTotalWinWithoutLinesWithText
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isFastSpinEnabled;
        /// <summary>
        /// The free-spin counter shows only while the base footer's free-spin flag is set.
        /// </summary>
        public override bool IsFreeSpinCounterEnabled => _isInFreeSpin;
        
        public Slot390Footer(bool autoSpinEnabled, IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker, string winBoxText, string noWinBoxText,
            IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider) : base(autoSpinEnabled, footerFreeSpinsTotalWinController,
                eventAggregator, faceliftFeatureChecker, winBoxText, noWinBoxText)
        {
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;
            _isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }
        
        /// <summary>
        /// The condition and response providers are passed along so the button can evaluate the
        /// respin conditions itself.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button) 
        {
            return new Slot390AutoSpinButtonView(button, _eventAggregator, _conditionProvider, _responseProvider);
        }

        public override void Handle(DefaultUpdateWinEvent message)
        {
            // Only a zero win is dropped under fast spin; a positive amount, such as 250, still
            // reaches the base handler.
            if (_isFastSpinEnabled.IsSatisfied() && message.Amount == 0)
            {
                return;
            }
            base.Handle(message);
        }

        public override void ToIdleSpin()
        {
            if (_isFastSpinEnabled.IsSatisfied())
            {
                return;
            }
            
            base.ToIdleSpin();
        }
    }
}
