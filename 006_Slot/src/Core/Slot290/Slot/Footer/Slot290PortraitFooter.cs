/*
 * Portrait footer that still tracks free-spin mode but turns off the free-spin counter.
 */
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot290.Slot
{
    [UsedImplicitly]
    internal class Slot290PortraitFooter : PortraitFooter
    {
        public override bool IsFreeSpinCounterEnabled => false;

        public Slot290PortraitFooter(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        /// <summary>
        /// Only stores the flag and never calls the base method, so whatever the base does when
        /// entering or leaving free-spin mode is skipped.
        /// </summary>
        public override void SetFreeSpinMode(bool enable)
        {
            //Prohibit showing of freespins counter
            _isInFreeSpin = enable;
        }
    }
}
