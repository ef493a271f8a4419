/*
 * Footer view for this slot, built on the Slot205 footer. It shows the win amount only outside
 * free spins, and it switches the footer indicator between the free-spins and empty states when
 * free-spin mode is toggled.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot205.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot223
{
    internal class Slot223Footer : Slot205Footer
    {
        public Slot223Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public override void SetWin(long win, long freeSpinsAmount = 0L)
        {
            // During free spins the win text keeps whatever it showed before.
            if (!_isInFreeSpin)
            {
                // The win is shown with comma separators, for example 1234567 as "1,234,567", and
                // the text is then rescaled to fit.
                SlotFooter.WinText.TextRenderer.Text = win.ToCommaSeparatedString();
                SlotFooter.WinText.FixTextScale();
            }
        }

        public override void SetFreeSpinMode(bool enable)
        {
            // The base mode switch runs before the indicator is changed.
            base.SetFreeSpinMode(enable);
            if (enable)
            {
                SlotFooter.Indicator_Freespins();
            }
            else
            {
                SlotFooter.Indicator_Empty();
            }
        }
    }
}
