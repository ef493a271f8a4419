using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Shared.Slot.Footer
{
    /// <summary>
    /// The footer with total win and without lines whose win box shows a text while there is no win: the win box text after a
    /// reset, the no win text when a <see cref="DefaultUpdateWinEvent"/> brings no win. The win comes by that event only.
    /// </summary>
    public class DefaultFooterWithTotalWinWithoutLinesWithText : FooterWithTotalWinWithoutLines, IListener<DefaultUpdateWinEvent>
    {
        private readonly IFooterFreeSpinsTotalWinController _footerFreeSpinsTotalWinController;
        private readonly string _winBoxText;
        private readonly string _noWinBoxText;

        public DefaultFooterWithTotalWinWithoutLinesWithText(bool autoSpinEnabled,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            string winBoxText,
            string noWinBoxText)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _footerFreeSpinsTotalWinController = footerFreeSpinsTotalWinController;
            _winBoxText = winBoxText;
            _noWinBoxText = noWinBoxText;
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
        }

        public override void ResetWin()
        {
            if (IsFreeSpins)
                return;

            SlotFooter.WinText.TextRenderer.Text = _winBoxText;
            _footerFreeSpinsTotalWinController.ResetCurrentTotalWin();
        }

        public virtual void Handle(DefaultUpdateWinEvent message)
        {
            SetActiveFreeSpinsTexts(IsFreeSpins);
            UpdateWinField(message.Amount, _noWinBoxText);
        }

        /// <summary>Shows the win in the win box, or the given text when there is no win.</summary>
        protected void UpdateWinField(double winAmount, string noWinText)
        {
            SlotFooter.WinText.TextRenderer.Text = winAmount == 0 ? noWinText : winAmount.ToCommaSeparatedString();
            SlotFooter.WinText.FixTextScale();
        }
    }
}
