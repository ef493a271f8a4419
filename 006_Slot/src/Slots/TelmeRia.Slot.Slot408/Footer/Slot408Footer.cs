/*
 * Adapts the default total-win footer to Slot408's fast spin and free spins. When the
 * IsFastSpinEnabled condition holds, win updates of zero are dropped and the idle-spin transition
 * is skipped; otherwise the base footer handles both. It supplies Slot408AutoSpinButtonView as its
 * auto-spin button, and on the BeginFreeSpins event it shows a zero win with the win box text.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Slot.Slot408.Events;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot408.Footer
{
    public class Slot408Footer : DefaultFooterWithTotalWinWithoutLinesWithText, IListener<Slot408Events.BeginFreeSpins>
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly string _winBoxText;
        private readonly ICondition _isFastSpinEnabled;
        /// <summary>
        /// Counter visibility follows the inherited _isInFreeSpin flag.
        /// </summary>
        public override bool IsFreeSpinCounterEnabled => _isInFreeSpin;

        public Slot408Footer(bool autoSpinEnabled,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            string winBoxText,
            string noWinBoxText,
            IConditionProvider conditionProvider)
            : base(autoSpinEnabled,
                footerFreeSpinsTotalWinController,
                eventAggregator,
                faceliftFeatureChecker,
                winBoxText,
                noWinBoxText)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _winBoxText = winBoxText;
            _conditionProvider = conditionProvider;
            _isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        public override void ResetWin()
        {
            // Leaves the win box untouched during free spins, and also when the footer scene or
            // its win text renderer is absent, where the null-conditional chain yields null.
            if (IsFreeSpins || SlotFooter?.WinText?.TextRenderer == null)
            {
                return;
            }

            SlotFooter.WinText.TextRenderer.Text = _winBoxText;
            _footerFreeSpinsTotalWinController.ResetCurrentTotalWin();
        }

        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button) => new Slot408AutoSpinButtonView(button, _eventAggregator, _conditionProvider);

        public void Handle(Slot408Events.BeginFreeSpins message)
        {
            UpdateWinField(0, _winBoxText);
        }

        public override void Handle(DefaultUpdateWinEvent message)
        {
            // With fast spin on, an update of amount 0 is ignored so the box keeps its last value;
            // an amount of 50 still reaches the base handler.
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
