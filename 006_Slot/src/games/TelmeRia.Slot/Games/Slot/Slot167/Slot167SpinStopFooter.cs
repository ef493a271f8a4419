/*
 * Lets the spin/stop footer be held in its busy state. SetFooterEnable stores the flag and moves
 * the footer to idle spin or busy spin. While the footer is disabled, requests for idle spin
 * become busy spin and requests for idle stop become busy stop, so it stays busy until it is
 * enabled again. The footer starts enabled.
 */
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167SpinStopFooter : FooterWithTotalWinWithoutLines
    {
        private bool _isFooterEnabled = true;

        public Slot167SpinStopFooter(bool autoSpinEnabled, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator,
            faceliftFeatureChecker)
        {
        }

        public void SetFooterEnable(bool enable)
        {
            _isFooterEnabled = enable;
            if (enable)
            {
                ToIdleSpin();
            }
            else
            {
                ToBusySpin();
            }
        }

        public override void ToIdleSpin()
        {
            if (_isFooterEnabled)
            {
                base.ToIdleSpin();
            }
            else
            {
                base.ToBusySpin();
            }
        }

        public override void ToIdleStop()
        {
            if (_isFooterEnabled)
            {
                base.ToIdleStop();
            }
            else
            {
                base.ToBusyStop();
            }
        }
    }
}
