/*
 * Slot121 footer variant that hides the free spins texts after construction and shows a total win
 * only during free spins.
 */
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot121.Footer
{
    class Slot121Footer : FooterWithTotalWinWithoutLines
    {
        public Slot121Footer(bool autoSpinEnabled
            , IEventAggregator eventAggregator
            , IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }
        
        public override void PostConstruction(ISlotFooter scene)
        {
            base.PostConstruction(scene);
            SetActiveFreeSpinsTexts(false);
        }

        public override void SetTotalWin(long totalWin)
        {
            // Totals of zero or less, and any total outside free spins, are ignored and leave the
            // displayed value unchanged.
            if (totalWin > 0 && IsFreeSpins)
            {
                // TotalWinText is animated to the new value over TotalWinDuration, while the
                // footer's win text is set at once with comma separators.
                ActionHelpers.AnimateDigitValue(TotalWinText, totalWin, Slot121Constants.TotalWinDuration);
                SlotFooter.WinText.TextRenderer.Text = totalWin.ToCommaSeparatedString();
            }
        }

        public override void SetAdditionalFreeSpinsMode(bool enable)
        {
            // Does nothing while SlotFooter is null, so no texts are toggled then.
            if (SlotFooter == null)
            {
                return;
            }

            SetActiveFreeSpinsTexts(enable);
            if (enable)
            {
                // Enabling resets the win text to TotalWinStartValue before any free spins win is
                // shown.
                SlotFooter.WinText.TextRenderer.Text = Slot121Constants.TotalWinStartValue;
            }
        }
    }
}
