using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot144
{
    /// <summary>
    /// The footer of Slot144 and of the slots made on it: total win, no lines.
    /// </summary>
    public class Slot144Footer : FooterWithTotalWinWithoutLines
    {
        public Slot144Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }
    }
}
