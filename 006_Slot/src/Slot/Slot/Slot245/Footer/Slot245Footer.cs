/*
 * Footer for this slot that adds one public setter over the free-spin flag inherited from the
 * total-win footer.
 */
using Slots.Common.Scene.Resources;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot245.Footer
{
    class Slot245Footer : TelmeRia.Slot.Footer.FooterWithTotalWinWithoutLines
    {
        public Slot245Footer(bool autoSpinEnabled, Slots.Common.IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }
        /// <summary>
        /// Writes the base class's _isInFreeSpin field directly, so any base behaviour keyed on
        /// that flag follows the value passed here.
        /// </summary>
        public void SetCollapsingWinAmount(bool value)
        {
            _isInFreeSpin = value;
        }
    }
}
