/*
 * Footer that shows a single win text without line information and switches its placeholder text
 * by free-spin state. Outside free spins a reset shows the win box text and clears the running
 * free-spins total; inside free spins it shows the no-win text and keeps the total.
 */
using TelmeRia.Shared.Slot.Footer;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot379.Features.Footer
{
    public class Slot379FooterWithTotalWinWithoutLines : FooterWithFsModeConfiguration
    {
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly string _winBoxText;
        private readonly string _noWinBoxText;

        public Slot379FooterWithTotalWinWithoutLines(bool autoSpinEnabled,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker, string winBoxText, string noWinBoxText) : base(autoSpinEnabled,
            eventAggregator, faceliftFeatureChecker)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
        }
        
        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            SetActiveFreeSpinsTexts(IsFreeSpins);
            // A zero win shows the no-win text rather than a formatted 0; the text scale is
            // refitted after every change.
            SlotFooter.WinText.TextRenderer.Text =
                win == 0 ? _noWinBoxText : win.ToCommaSeparatedString();

            Shared.Utils.FixTextScale(SlotFooter.WinText);
        }
        
        public override void ResetWin()
        {
            // Returns early if the footer or its win text has not been built yet.
            if (SlotFooter?.WinText == null)
            {
                return;
            }

            if (!IsFreeSpins)
            {
                SlotFooter.WinText.TextRenderer.Text = _winBoxText;
                _footerFreeSpinsTotalWinController.ResetCurrentTotalWin();
            }
            else
            {
                SlotFooter.WinText.TextRenderer.Text = _noWinBoxText;
            }
        }
    }
}
