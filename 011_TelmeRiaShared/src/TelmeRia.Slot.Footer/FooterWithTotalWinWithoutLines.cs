/*
 * Uses the slot footer's win text as the total-win field and switches the win title between the
 * normal and total-win wording. SetWin and ResetWin do nothing while _isInFreeSpin is set, so the
 * shown win stays unchanged during free spins.
 */
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Footer
{
    public class FooterWithTotalWinWithoutLines : FooterWithoutLines, IFooterWithTotalWin
    {
        /// <summary>
        /// Null-conditional, so this is null while SlotFooter is not yet assigned.
        /// </summary>
        public AbstractTextRendererNode TotalWinText => SlotFooter?.WinText;

        public FooterWithTotalWinWithoutLines(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public override void PostConstruction(ISlotFooter scene)
        {
            base.PostConstruction(scene);
            // After base setup, the title starts with the normal win wording rather than the
            // total-win one.
            SetActiveFreeSpinsTexts(false);
        }

        public virtual void SetActiveFreeSpinsTexts(bool enable)
        {
            // With IsLacActive set, the same labels are written wrapped in angle brackets, and the
            // plain labels are skipped.
            if (IsLacActive)
            {
                SlotFooter.TitleWinText.TextRenderer.Text = enable ? "<TOTAL WIN:>" : "<WIN:>";
                return;
            }

            SlotFooter.TitleWinText.TextRenderer.Text = enable ? "TOTAL WIN:" : "WIN:";
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            // Also ignores freeSpinsAmount during free spins, since the whole base call is
            // skipped.
            if (_isInFreeSpin == false)
            {
                base.SetWin(win, freeSpinsAmount);
            }
        }
        
        public override void ResetWin()
        {
            if (_isInFreeSpin == false)
            {
                base.ResetWin();
            }
        }
    }
}
