/*
 * Footer that ignores win updates and win resets while _isInReSpin is set, so the displayed win
 * stays as it was during a respin. Outside respins, both calls go to the base footer unchanged.
 */
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot242.Footer
{
    internal class Slot242Footer : FooterWithTotalWinWithoutLines
    {
        public Slot242Footer(
            bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        /// <summary>
        /// freeSpinsAmount defaults to 0 and is passed through as given.
        /// </summary>
        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            if (!_isInReSpin)
            {
                base.SetWin(win, freeSpinsAmount);
            }
        }

        public override void ResetWin()
        {
            if (!_isInReSpin)
            {
                base.ResetWin();
            }
        }
    }
}
