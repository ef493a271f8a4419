/*
 * Slot379 version of the total-win animation component: it keeps the base constructor wiring and
 * overrides Run and the start of general free spins.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot379.Features.Footer
{
    internal class Slot379TotalWinAnimationComponentNew : TotalWinAnimationComponentNew
    {
        public Slot379TotalWinAnimationComponentNew(IFooterWithTotalWin footer,
            IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker) : base(
            footer, totalWinController, faceliftFeatureChecker)
        {
        }
        
        public override void Run(Awaiter<bool> awaiter)
        {
        }
        
        protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
        {
            // When general free spins start, the footer win is reset to zero through SetWin.
            Footer.SetWin(0);
        }
    }
}
