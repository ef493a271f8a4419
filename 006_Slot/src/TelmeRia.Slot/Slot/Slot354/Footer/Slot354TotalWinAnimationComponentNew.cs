using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot354.Footer
{
    /// <summary>354's footer total win (Slot354MaasBuilderModule registers it as the TotalWinAnimationComponentNew): the common
    /// one, counting the free spins' total win in the footer.</summary>
    internal class Slot354TotalWinAnimationComponentNew : TotalWinAnimationComponentNew
    {
        public Slot354TotalWinAnimationComponentNew(IFooterWithTotalWin footer, IFooterFreeSpinsTotalWinController totalWinController,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(footer, totalWinController, faceliftFeatureChecker)
        {
        }
    }
}
