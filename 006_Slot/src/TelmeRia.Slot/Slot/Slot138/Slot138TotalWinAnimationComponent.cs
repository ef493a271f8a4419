using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot138
{
    /// <summary>Slot 138's total win animation: the common one (nothing in the sources tells 138's apart).</summary>
    internal class Slot138TotalWinAnimationComponent : TotalWinAnimationComponent
    {
        public Slot138TotalWinAnimationComponent(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(footerComponent, faceliftFeatureChecker)
        {
        }
    }
}
