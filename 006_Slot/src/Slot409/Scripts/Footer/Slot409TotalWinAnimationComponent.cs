/*
 * Total-win animation for this slot that sets the footer win to zero when general free spins
 * start.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot409.Footer
{
  internal class Slot409TotalWinAnimationComponent : TotalWinAnimationComponentNew
  {
    public Slot409TotalWinAnimationComponent(IFooterWithTotalWin footer,
      IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker)
      : base(footer, totalWinController, faceliftFeatureChecker)
    {
    }

    public override void Initialize()
    {
      base.Initialize();
      // Runs after base initialization and removes that handler from BeforeStopFreeSpins, so it
      // does not run when free spins are about to stop.
      _slotState.BeforeStopFreeSpins -= SlotStateOnBeforeStopFreeSpins;
    }

    protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
    {   
      Footer.SetWin(0);
    }
  }
}
