/*
 * Footer that shows a single win figure, with no line details, and switches its source value in
 * free-spins mode.
 */
using Slots.Common;
using Slots.Common.Scene.Resources;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot235
{
    internal class Slot235Footer : FooterWithTotalWinWithoutLines
    {
        public Slot235Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        /// <summary>
        /// The free-spins texts are toggled first and the text is rescaled last. In free spins the
        /// shown value is freeSpinsAmount, otherwise it is win. freeSpinsAmount defaults to 0, so a
        /// free-spins caller that omits it shows 0.
        /// </summary>
        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            SetActiveFreeSpinsTexts(IsFreeSpins);
            var showingWin = IsFreeSpins ? freeSpinsAmount : win;
            SlotFooter.WinText.TextRenderer.Text = showingWin.ToCommaSeparatedString();
            SlotFooter.WinText.FixTextScale();
        }
    }
}
