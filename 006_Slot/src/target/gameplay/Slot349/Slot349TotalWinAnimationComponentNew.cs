/*
 * Total-win footer animation for regular free spins that starts the digit count-up to the free
 * spins amount after a winning spin, except when the free spins have ended.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot349.Footer
{
  internal class Slot349TotalWinAnimationComponentNew : TotalWinAnimationComponentNew
  {
    private readonly ICondition _freeSpinEnd;

    public Slot349TotalWinAnimationComponentNew(IFooterWithTotalWin footer, IFooterFreeSpinsTotalWinController totalWinController,
      IFaceliftFeatureChecker faceliftFeatureChecker, IConditionProvider conditionProvider)
      : base(footer, totalWinController, faceliftFeatureChecker)
    {
      _freeSpinEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
    }

    /// <summary>
    /// Nothing happens outside regular free spins; a spin with no win and no minimal win also
    /// leaves the footer unchanged.
    /// </summary>
    public override void Run(Awaiter<bool> awaiter)
    {
      if(!_slotState.IsRegularFreespins)
      {
        return;
      }
      
      SpinResponse spinResponse = LastResponse;
      if (spinResponse.WinAmount > 0 || spinResponse.FreeSpinsMinimalWin > 0)
      {
        // The count-up is skipped on the spin where the "IsFreeSpinsEnd" condition holds.
        if(!_freeSpinEnd.IsSatisfied())
        {
          _totalWinController.StartDigitAnimation(FreeSpinsAmount);
        }
      }
    }
  }
}
