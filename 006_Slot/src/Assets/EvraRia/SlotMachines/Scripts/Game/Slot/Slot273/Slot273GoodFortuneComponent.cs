/*
 * Narrows the inherited good-fortune start checks so that none of them can trigger while the
 * current response still lists free spins. It also bases the win-amount threshold on the feature
 * bet manager's total value.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Slot.Slot147;

namespace TelmeRia.Slot.Slot.Slot273
{
  internal class Slot273GoodFortuneComponent : Slot147GoodFortuneComponent
  {
    private readonly FeatureBetFeatureManager _betManager;

    public Slot273GoodFortuneComponent(FeatureBetFeatureManager betManager, int probability, int minimalWinMultiplier)
      : base(probability, minimalWinMultiplier)
    {
      _betManager = betManager;
    }

    protected override bool IsStartByFreeSpins(SpinResponse current, SpinResponse previous)
    {
      return current.IsScatter && !IsFreeSpinMode(current);
    }

    protected override bool IsStartByBonusGame(SpinResponse current)
    {
      return base.IsStartByBonusGame(current) && !IsFreeSpinMode(current);
    }

    /// <summary>
    /// Example: a TotalFeatureValue of 100 and a multiplier of 3 give a threshold of 300, so only
    /// wins above 300 outside free spins qualify.
    /// </summary>
    protected override bool IsStartByWinAmount(SpinResponse current)
    {
      return current.WinAmount > _betManager.TotalFeatureValue * _minimalWinMultiplier && !IsFreeSpinMode(current);
    }
    
    private bool IsFreeSpinMode(SpinResponse current)
    {
      return current.FreeSpins.Count > 0;
    }
  }
}
