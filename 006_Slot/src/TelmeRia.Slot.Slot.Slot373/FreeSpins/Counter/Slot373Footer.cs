/*
 * Footer that switches off the built-in free-spin counter and shows a single win figure, which is
 * the free-spins total while in free spins and the plain win otherwise.
 */
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot373.FreeSpins.Counter
{
    public class Slot373Footer : FooterWithTotalWinWithoutLines
    {
        public override bool IsFreeSpinCounterEnabled => false;

        public Slot373Footer(bool autoSpinEnabled, IEventAggregator eventAggregator,
                                IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            if (SlotFooter == null)
                return;

            SetActiveFreeSpinsTexts(IsFreeSpins);
            // During free spins with win 500 and freeSpinsAmount 2000, the text shows 2000 with
            // comma separators and the 500 is not displayed.
            SetTotalWinText(IsFreeSpins ? freeSpinsAmount : win);
        }

        /// <summary>
        /// Only records the flag and does not call the base implementation.
        /// </summary>
        public override void SetFreeSpinMode(bool enable) => _isInFreeSpin = enable;

        private void SetTotalWinText(long value)
        {
            if (SlotFooter == null)
                return;

            // This step is skipped when SlotFooter is null, so it does nothing if no footer view
            // is present.
            SlotFooter.WinText.TextRenderer.Text = value.ToCommaSeparatedString();

            TelmeRia.Shared.Utils.FixTextScale(SlotFooter.WinText);
        }
    }
}
