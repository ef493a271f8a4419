using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot134
{
    /// <summary>Slot 134's footer: the total win one without lines (as 121's footer is made).</summary>
    internal class Slot134Footer : FooterWithTotalWinWithoutLines
    {
        public Slot134Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }
    }
}
