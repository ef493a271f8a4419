/*
 * Keeps a running win total and pushes it to the footer on each change. Set replaces the total and
 * Add increases it.
 */
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot308.Footer
{
    class Slot308TotalWinUpdater
    {
        readonly ISpinStopFooter _footer;
        private double _winAmount;

        public Slot308TotalWinUpdater(ISpinStopFooter footer)
        {
            _footer = footer;
        }

        public void Set(double value)
        {
            _winAmount = value;
            // The cast cuts off the fraction, so 12.7 shows as 12, but the stored double keeps 0.7
            // for later additions.
            SetTotalWin((long)_winAmount);
        }

        public void Add(double value)
        {
            _winAmount += value;
            SetTotalWin((long)_winAmount);
        }

        private void SetTotalWin(long value)
        {
            _footer.SetWin(value, value);
        }
    }
}
