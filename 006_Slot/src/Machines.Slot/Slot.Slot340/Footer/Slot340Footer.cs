/*
 * Footer that turns off the free-spin counter. In free-spin mode it only records the flag.
 */
namespace TelmeRia.Slot.Slot.Slot340.Footer
{
    using TelmeRia.Slot.Footer;
    using Slots.Common;
    using Slots.Common.Scene.Resources;

    internal class Slot340Footer : FooterWithTotalWinWithoutLines
    {
        public override bool IsFreeSpinCounterEnabled => false;

        public Slot340Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        /// <summary>
        /// Stores the flag in the inherited field and does not call the base implementation.
        /// </summary>
        public override void SetFreeSpinMode(bool enable)
        {
            _isInFreeSpin = enable;
        }
    }
}
