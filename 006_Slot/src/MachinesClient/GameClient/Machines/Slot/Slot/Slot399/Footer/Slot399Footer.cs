/*
 * The footer used by slot 399. It extends the default footer with total win and text in three
 * ways: under fast spin it drops zero-amount win updates, and it skips the move to idle spin. It
 * also creates the slot 399 auto-spin button, passing along the condition provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot399.Footer {
    internal class Slot399Footer : DefaultFooterWithTotalWinWithoutLinesWithText {
        /// <summary>
        /// Kept so that `CreateAutoSpinButtonView` can pass it to the button view.
        /// </summary>
        private readonly IConditionProvider _conditionProvider;
        /// <summary>
        /// Stored here, but none of this class's methods read it.
        /// </summary>
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isFastSpin;

        public Slot399Footer(
            bool autoSpinEnabled,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider,
            string winBoxText,
            string noWinBoxText)
            : base(autoSpinEnabled, footerFreeSpinsTotalWinController, eventAggregator, faceliftFeatureChecker, winBoxText, noWinBoxText) {
            _conditionProvider = conditionProvider;
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        public override void Handle(DefaultUpdateWinEvent message) {
            // Only zero amounts are dropped, and only under fast spin. Any non-zero win, or any
            // update with fast spin off, reaches the base handler.
            if (_isFastSpin.IsSatisfied() && message.Amount == 0) return;
            base.Handle(message);
        }

        public override void ToIdleSpin() {
            // Under fast spin the footer stays in its current spin state instead of going idle.
            if (_isFastSpin.IsSatisfied()) return;
            base.ToIdleSpin();
        }

        /// <summary>
        /// Swaps in the fast-spin-aware button for auto-spin.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button) {
            return new Slot399AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }
    }
}
