/*
 * Footer for this slot that builds its own auto-spin button view, skips the idle-spin change while
 * fast spin is enabled, and manages the win-box text. ResetWin restores the configured win-box
 * text and clears the free-spin total, but only outside free spins. The StartFreeSpins handler
 * writes the same text when free spins begin. The condition and fast-spin providers are held so
 * they can be handed to the button view it creates.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot377.Events;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot377.Footer
{
    internal class Slot377Footer : DefaultFooterWithTotalWinWithoutLinesWithText,
        IListener<Slot377Events.StartFreeSpins>
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly string _winBoxText;
        
        public Slot377Footer(bool autoSpinEnabled, IConditionProvider conditionProvider,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker, string winBoxText, string noWinBoxText, ISlotFastSpinConditionProvider fastSpinConditionProvider) :
            base(autoSpinEnabled, footerFreeSpinsTotalWinController, 
                eventAggregator, faceliftFeatureChecker, winBoxText, noWinBoxText)
        {
            _conditionProvider = conditionProvider;
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _winBoxText = winBoxText;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }
        
        /// <summary>
        /// Factory hook the base footer uses to build the auto-spin button; the same fast-spin
        /// provider is passed in, so footer and button check one fast-spin state.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button) =>
            new Slot377AutoSpinButtonView(button, _conditionProvider, _eventAggregator, _fastSpinConditionProvider);

        public override void ToIdleSpin()
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
                return;
            
            base.ToIdleSpin();
        }

        public override void ResetWin()
        {
            // Returns during free spins so the running total is left alone, and when the footer,
            // its win text or its renderer is null, so no member is dereferenced on a missing
            // object.
            if (IsFreeSpins || SlotFooter?.WinText?.TextRenderer == null)
            {
                return;
            }
            
            SlotFooter.WinText.TextRenderer.Text = _winBoxText;
            _footerFreeSpinsTotalWinController.ResetCurrentTotalWin();
        }

        /// <summary>
        /// Unlike ResetWin this writes the text with no null checks and no free-spin guard, so the
        /// footer scene and its win text must exist when the event arrives.
        /// </summary>
        public void Handle(Slot377Events.StartFreeSpins e)
        {
            SlotFooter.WinText.TextRenderer.Text = _winBoxText;
        }
    }
}
