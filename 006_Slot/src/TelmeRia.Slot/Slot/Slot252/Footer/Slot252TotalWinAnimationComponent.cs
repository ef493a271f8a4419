using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot242.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot252.Footer
{
    /// <summary>
    /// The footer's total win of slot 252 (and 262, 264): slot 242's, which counts the respins' wins up from their start
    /// to their end, and the free spins' total win as the common component does.
    /// </summary>
    internal class Slot252TotalWinAnimationComponent : Slot242TotalWinAnimationComponentBase
    {
        public Slot252TotalWinAnimationComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IBetManagerProvider betManagerProvider,
            IEventAggregator eventAggregator,
            FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(responseProvider, betManagerProvider, eventAggregator, footerComponent, faceliftFeatureChecker)
        {
        }
    }
}
