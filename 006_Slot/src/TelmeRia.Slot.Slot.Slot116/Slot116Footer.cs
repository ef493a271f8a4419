using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot94;

namespace TelmeRia.Slot.Slot.Slot116
{
    /// <summary>
    /// Machine 116's footer: slot 94's, with the total win of the free spins that the module's TotalWinAnimationComponent
    /// shows in it (the footer's win text, its title "TOTAL WIN:" in free spins, as FooterWithTotalWinWithoutLines does).
    /// </summary>
    internal class Slot116Footer : Slot94Footer, IFooterWithTotalWin
    {
        public Slot116Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public AbstractTextRendererNode TotalWinText => SlotFooter?.WinText;

        public void SetActiveFreeSpinsTexts(bool enable)
        {
            SlotFooter.TitleWinText.TextRenderer.Text = enable ? "TOTAL WIN:" : "WIN:";
        }
    }
}
