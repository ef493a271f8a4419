/*
 * Footer for this slot, built on another slot's footer. It shows one win figure that switches to
 * the free-spins amount during free spins, and it toggles the free-spins indicator with the mode.
 */
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot144;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Slot.Slot251
{
    class Slot251Footer : Slot144Footer
    {
        public Slot251Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : 
            base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public override void PostConstruction(ISlotFooter scene)
        {
            base.PostConstruction(scene);

            // The win field reads 0 until the first SetWin call writes it.
            SlotFooter.WinText.TextRenderer.Text = "0";
        }

        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            SetActiveFreeSpinsTexts(IsFreeSpins);
            // In free spins the second argument replaces win: SetWin(50, 300) shows 300 in free
            // spins and 50 otherwise.
            var footerWinAmount = IsFreeSpins ? freeSpinsAmount : win;
            SlotFooter.WinText.TextRenderer.Text = footerWinAmount.ToCommaSeparatedString();
            
            // Applied after every text change so a longer number still fits the field.
            Utils.FixTextScale(SlotFooter.WinText);
        }

        public override void SetFreeSpinMode(bool enable)
        {
            base.SetFreeSpinMode(enable);
            if (enable)
                SlotFooter.Indicator_Freespins();
            else
                SlotFooter.Indicator_Empty();
        }
    }
}
