/*
 * Footer without line display whose win box depends on free-spin and re-spin conditions. During
 * free spins, SetWin changes the text only when the free-spin-start condition holds. ResetWin does
 * nothing on the first re-spin. Outside free spins and custom re-spins it shows the idle text and
 * resets the total win, and otherwise it shows the no-win text. SetTotalWin always writes the
 * total, and the auto-spin button uses the Slot371 fast-spin view.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Slot.Slot371.Footer;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot400.Footer
{
    public class Slot400FooterWithTotalWinWithoutLines : FooterWithFsModeConfiguration
    {
        private readonly ICondition _isFsStartCondition;
        private readonly IConditionProvider _conditionProvider;
        private readonly ICondition _isReSpinsCondition;
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly ICondition _isReSpinStartCondition;
        private readonly string _winBoxText;
        private readonly string _noWinBoxText;

        /// <summary>
        /// The free-spin counter is turned off for this footer.
        /// </summary>
        public override bool IsFreeSpinCounterEnabled => false;

        public Slot400FooterWithTotalWinWithoutLines(
            bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IConditionProvider conditionProvider,
            string winBoxText,
            string noWinBoxText) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
            _conditionProvider = conditionProvider;
            _isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsCustomReSpins");
            _isFsStartCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinStart");
            _isReSpinStartCondition = conditionProvider.GetCondition<ICondition>("IsFirstReSpin");
        }

        public override void SetWin(long win, long freeSpinsAmount = 0L)
        {
            // Mid free spins, ordinary win updates are ignored. Only the free-spin start writes
            // here, so the shown total is not replaced by single spin wins.
            if (IsFreeSpins && !_isFsStartCondition.IsSatisfied())
            {
                return;
            }

            SetActiveFreeSpinsTexts(IsFreeSpins);
            // A zero win shows the no-win text, which is empty by default. Other amounts are comma
            // formatted, so 12500 is shown as 12,500.
            SlotFooter.WinText.TextRenderer.Text = win == 0 ? _noWinBoxText : win.ToCommaSeparatedString();
            Shared.Utils.FixTextScale(SlotFooter.WinText);
        }

        public override void ResetWin()
        {
            // Both the missing text control and the first re-spin leave the current text as it is.
            if (SlotFooter?.WinText == null || _isReSpinStartCondition.IsSatisfied())
            {
                return;
            }

            // Only in normal play is the idle text shown and the total win reset. During free
            // spins or custom re-spins, the box is blanked to the no-win text instead.
            if (!IsFreeSpins && !_isReSpinsCondition.IsSatisfied())
            {
                SlotFooter.WinText.TextRenderer.Text = _winBoxText;
                _footerFreeSpinsTotalWinController.ResetCurrentTotalWin();
                return;
            }

            SlotFooter.WinText.TextRenderer.Text = _noWinBoxText;
        }

        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot371FastSpinButtonView(button, _eventAggregator, _conditionProvider);
        }

        /// <summary>
        /// Only stores the flag. The base method is not called, so any other base behaviour for
        /// free-spin mode is skipped.
        /// </summary>
        public override void SetFreeSpinMode(bool enable)
        {
            _isInFreeSpin = enable;
        }

        public override void SetTotalWin(long win)
        {
            // No free-spin or re-spin checks are made here, so a total win is always shown while
            // the text control exists.
            if (SlotFooter?.WinText == null)
            {
                return;
            }

            SlotFooter.WinText.TextRenderer.Text = win.ToCommaSeparatedString();
            Shared.Utils.FixTextScale(SlotFooter.WinText);
        }
    }
}
