/*
 * Footer that sets up the custom auto-spin button and stays quiet while fast spin is enabled. In
 * that mode it drops zero-amount win updates and skips the idle-spin state. It also writes the win
 * box text back on reset and when free spins start.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot377.Events;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot384.Footer
{
    internal class Slot384Footer : DefaultFooterWithTotalWinWithoutLinesWithText,
        IListener<Slot377Events.StartFreeSpins>
    {
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly IConditionProvider _conditionProvider;
        private readonly string _winBoxText;
        private ICondition _isFastSpin;

        public Slot384Footer(bool autoSpinEnabled,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider,
            string winBoxText,
            string noWinBoxText)
            : base(autoSpinEnabled, footerFreeSpinsTotalWinController, eventAggregator,
                faceliftFeatureChecker, winBoxText, noWinBoxText)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _winBoxText = winBoxText;
            _conditionProvider = conditionProvider;
            // The fast-spin condition is fetched once, but IsSatisfied is evaluated on every call
            // below.
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot384AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }

        public override void Handle(DefaultUpdateWinEvent message)
        {
            // Only zero wins are dropped in fast spin; non-zero amounts still reach the base
            // handler.
            if (_isFastSpin.IsSatisfied() && message.Amount == 0) return;

            base.Handle(message);
        }

        public override void ToIdleSpin()
        {
            if (_isFastSpin.IsSatisfied()) return;
            
            base.ToIdleSpin();
        }

        public override void ResetWin()
        {
            // Nothing is reset during free spins, or when any link to the win text renderer is
            // null, so the free spins total win survives.
            if (IsFreeSpins || SlotFooter?.WinText?.TextRenderer == null)
            {
                return;
            }

            SlotFooter.WinText.TextRenderer.Text = _winBoxText;
            _footerFreeSpinsTotalWinController.ResetCurrentTotalWin();
        }

        /// <summary>
        /// Handles the free-spins start event from the Slot377 event set, restoring the win box
        /// text; this path does no null checks.
        /// </summary>
        public void Handle(Slot377Events.StartFreeSpins e)
        {
            SlotFooter.WinText.TextRenderer.Text = _winBoxText;
        }
    }
}
