/*
 * Footer for slot 253 that shows a single total win, choosing between the regular amount and the
 * free-spins amount.
 */
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot253.Footer
{
    internal class Slot253Footer : FooterWithTotalWinWithoutLines
    {
        public Slot253Footer(bool autoSpinEnabled, Slots.Common.IEventAggregator eventAggregator, Slots.Common.Scene.Resources.IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker) { }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            // Without a bound scene footer, nothing is shown.
            if (SlotFooter == null) return;

            SetActiveFreeSpinsTexts(IsFreeSpins);
            // During free spins the freeSpinsAmount argument is displayed, otherwise win; for
            // example, SetWin(300, 1200) shows 1,200 during free spins.
            SetTotalWinText(IsFreeSpins ? freeSpinsAmount : win);
        }

        private void SetTotalWinText(long value)
        {
            if (SlotFooter == null) return;
            SlotFooter.WinText.TextRenderer.Text = value.ToCommaSeparatedString();
            // Rescales the win text after its content changes.
            TelmeRia.Shared.Utils.FixTextScale(SlotFooter.WinText);
        }

    }
}
