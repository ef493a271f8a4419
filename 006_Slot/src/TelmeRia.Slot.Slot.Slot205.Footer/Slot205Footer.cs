/*
 * Shows the win and the total bet in the footer. During free spins the win field shows the
 * free-spins total instead of the spin win. Any average bet above zero that was stored through
 * SetAverageBet replaces the total bet the caller passes.
 */
using TelmeRia.Slot.Slot.Slot144;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot205.Footer
{
    internal class Slot205Footer : Slot144Footer
    {
        private double _averageBet;
        
        public Slot205Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            SetActiveFreeSpinsTexts(IsFreeSpins);
            var winToShow = IsFreeSpins ? freeSpinsAmount : win;
            
            SlotFooter.WinText.TextRenderer.Text = winToShow.ToCommaSeparatedString();
            // The text scale is refitted after the text changes, because a longer number can
            // overflow the field.
            TelmeRia.Shared.Utils.FixTextScale(SlotFooter.WinText);
        }
        
        public override void SetTotalBet(long totalBet)
        {
            // The cast truncates: an average bet of 12.7 reaches the base as 12. An average of
            // zero or below falls back to totalBet.
            var betToShow = _averageBet > 0 ? _averageBet : totalBet;
            base.SetTotalBet((long)betToShow);
        }

        public void SetAverageBet(double averageBet)
        {
            _averageBet = averageBet;
        }
    }
}
