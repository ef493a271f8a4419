/*
 * A footer variant that keeps the base constructor and behaviour but reports the free-spin counter
 * as disabled.
 */
namespace TelmeRia.Slot.Slot.Slot310.Footer
{
    using TelmeRia.Slot.Footer;
    using Slots.Common;
    using Slots.Common.Scene.Resources;

    internal class Slot310FooterWithChangeBetRequest : FooterWithChangeBetRequest
    {
        public override bool IsFreeSpinCounterEnabled => false;

        public Slot310FooterWithChangeBetRequest(
            bool autoSpinEnabled,
            IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }
    }
}
