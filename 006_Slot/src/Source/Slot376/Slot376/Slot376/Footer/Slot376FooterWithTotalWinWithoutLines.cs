/*
 * Free-spin-on footer variant that ignores SetWin and writes win text only from
 * DefaultUpdateWinEvent. Outside free spins, a reset writes the configured win text and clears the
 * free-spin total win. Each autospin mode change also asks the progress component to re-enable its
 * selection button. Its constructor parameters match the reflection call that creates it in the
 * footer state machine.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot343.Progress;
using TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot376.Footer
{
    public class Slot376FooterWithTotalWinWithoutLines : FooterWithTotalWinWithoutLines,
        IListener<DefaultUpdateWinEvent>
    {
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly Slot376ProgressComponent _progressComponent;
        private readonly string _winBoxText;
        private readonly string _noWinBoxText;

        public Slot376FooterWithTotalWinWithoutLines(bool autoSpinEnabled,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            string winBoxText,
            string noWinBoxText,
            Slot376ProgressComponent progressComponent)
            : base(autoSpinEnabled,
                eventAggregator, faceliftFeatureChecker)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
            _progressComponent = progressComponent;
        }


        /// <summary>
        /// Left empty, so win text changes only through Handle(DefaultUpdateWinEvent) and ResetWin.
        /// </summary>
        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
        }

        public override void ResetWin()
        {
            // During free spins the reset is skipped, so the shown text and the current total win
            // are kept.
            if (IsFreeSpins)
                return;

            SlotFooter.WinText.TextRenderer.Text = _winBoxText;
            _footerFreeSpinsTotalWinController.ResetCurrentTotalWin();
        }

        public void Handle(DefaultUpdateWinEvent message)
        {
            SetActiveFreeSpinsTexts(IsFreeSpins);
            // A zero amount shows the no-win text; any other amount is shown through
            // ToCommaSeparatedString, and the text is rescaled afterwards.
            SlotFooter.WinText.TextRenderer.Text = message.Amount == 0 ? _noWinBoxText : message.Amount.ToCommaSeparatedString();
            SlotFooter.WinText.FixTextScale();
        }

        public override void SetAutoSpinMode(bool enable)
        {
            base.SetAutoSpinMode(enable);
            // EnableButton returns early while the slot reports autospins or a progress is
            // running, so this call only re-enables the button when neither holds.
            _progressComponent.EnableButton();
        }
    }
}
