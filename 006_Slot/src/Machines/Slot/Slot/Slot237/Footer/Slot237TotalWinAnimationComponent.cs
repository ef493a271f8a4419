using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot237
{
    /// <summary>
    /// The footer's total win of slot 237 and the slots built on it: it counts up to the wins as the common total win
    /// does, also to amounts the answers give in doubles (the free spins amount).
    /// </summary>
    internal class Slot237TotalWinAnimationComponent : TotalWinAnimationComponent
    {
        public Slot237TotalWinAnimationComponent(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(footerComponent, faceliftFeatureChecker)
        {
        }

        protected void StartDigitAnimation(double winAmount)
        {
            base.StartDigitAnimation((long)winAmount);
        }
    }
}
