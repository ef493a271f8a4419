using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Shared.Slot.Footer
{
    /// <summary>
    /// The footer with total win and without lines that sets its win title by the free spins mode: "TOTAL WIN:" while the
    /// free spins run, "WIN:" else.
    /// </summary>
    public class FooterWithFsModeConfiguration : FooterWithTotalWinWithoutLines
    {
        public FooterWithFsModeConfiguration(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }

        public override void SetFreeSpinMode(bool enable)
        {
            base.SetFreeSpinMode(enable);
            SetActiveFreeSpinsTexts(enable);
        }
    }
}
