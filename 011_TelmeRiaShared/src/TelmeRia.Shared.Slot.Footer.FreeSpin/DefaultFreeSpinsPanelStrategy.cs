/*
 * Free spins panel strategy that drives the footer's built-in free spins indicator and text. Each
 * method does nothing until SetSlotFooter has supplied a footer.
 */
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Shared.Slot.Footer.FreeSpin
{
    public class DefaultFreeSpinsPanelStrategy : IFreeSpinsPanelStrategy
    {
        private ISlotFooter _slotFooter;

        public void SetSlotFooter(ISlotFooter slotFooter)
        {
            _slotFooter = slotFooter;
        }

        public void EnableFreeSpins(bool enable)
        {
            if (_slotFooter == null)
            {
                return;
            }
            if (enable)
            {
                _slotFooter.Indicator_Freespins();
                return;
            }
            _slotFooter.Indicator_Empty();
        }

        public void UpdateFreeSpinsCounter(int counter, long totalFreeSpins, int increasingFreeSpinMultiplier = 1)
        {
            if (_slotFooter == null)
            {
                return;
            }
            // Only counter is shown, as a plain integer string; totalFreeSpins and the multiplier
            // are ignored.
            _slotFooter.FreeSpinsText.TextRenderer.Text = counter.ToString();
        }

        public void Dispose()
        { }
    }
}
