/*
 * Portrait footer that uses win titles without a colon or a bracketed variant, and shows the total
 * bet in shortened form.
 */
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Footer
{     
    class PortraitFooter : FooterWithTotalWinWithoutLines
    {
        public PortraitFooter(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        /// <summary>
        /// Replaces the base wording in every case, including when IsLacActive is set.
        /// </summary>
        public override void SetActiveFreeSpinsTexts(bool enable)
        {
            SlotFooter.TitleWinText.TextRenderer.Text = enable ? "TOTAL WIN" : "WIN";
        }

        public override void SetTotalBet(long totalBet)
        {
            // The bet is stored before the max-bet toggle update, which runs only when IsLacActive
            // is set.
            _totalBet = totalBet;
            if (IsLacActive)
            {
                UpdateMaxBetButtonToggleState();
            }
            // The total-bet text is skipped when the layout has no such node.
            if (SlotFooter.TotalBetText != null)
            {
                SlotFooter.TotalBetText.TextRenderer.Text = totalBet.ToShortenedString();
            }
        }
    }
}
