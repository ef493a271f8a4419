/*
 * A total-win footer for this slot with the free-spin counter turned off.
 */
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot339.Footer
{
    internal class Slot339Footer : FooterWithTotalWinWithoutLines
    {
        public override bool IsFreeSpinCounterEnabled
        {
            get
            {
                return false;
            }
        }

        public Slot339Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        /// <summary>
        /// Only stores the flag in the inherited _isInFreeSpin and does not call the base method,
        /// so the base footer does nothing else when the mode changes.
        /// </summary>
        public override void SetFreeSpinMode(bool enable)
        {
            _isInFreeSpin = enable;
        }
    }
}
