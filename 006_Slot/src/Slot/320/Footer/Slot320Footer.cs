/*
 * Footer variant that ignores win updates during a re-spin. SetWin and ResetWin forward to the
 * base footer only when the inherited _isInReSpin flag is false, so the shown win stays frozen
 * through re-spins.
 */
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot320.Footer
{
    class Slot320Footer : FooterWithTotalWinWithoutLines
    {
        public Slot320Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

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
