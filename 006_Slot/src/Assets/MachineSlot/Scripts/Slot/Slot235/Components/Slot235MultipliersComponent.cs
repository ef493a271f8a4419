/*
 * Supplies monster multipliers from progressive states. Each monster maps to a progressive id, and
 * its multiplier is the value of that state's FREE_SPINS_WIN_MULTIPLIER checkpoint in the
 * start-game response.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
  internal class Slot235MultipliersComponent : SlotComponent, IMultipliersProvider
  {
    private const int StartProgressId = 4;
    private const int TopMultiplierId = 6;
    private const int TopProgressShift = 10;

    public void ApplyMultiplier(Monster monster)
    {
      var progression = GetProgressiveState(monster, StartGameResponse);
      monster.Multiplier = GetMultiplier(progression);
    }

    private double GetMultiplier(ProgressiveState state)
    {
      return state.checkpoints.First(x => x.winType == "FREE_SPINS_WIN_MULTIPLIER").ValueAsDouble();
    }

    public double GetTopMultiplierForStage(int stageId)
    {
      var progressionState = StartGameResponse.GetProgressiveState(TopProgressShift + stageId);
      return GetMultiplier(progressionState);
    }

    public ProgressiveState GetProgressiveState(Monster monster, SpinResponse response)
    {
      // Non-Dragon monsters share ids 4–9 across stages, while a Dragon adds its stage. Example:
      // id 6 on stage 2 gives 4 + 6 + 2 = 12, the same id GetTopMultiplierForStage(2) reads as 10
      // + 2.
      var progressiveId = StartProgressId + monster.Id + (monster.Dragon ? monster.StageId : 0);
      return response.GetProgressiveState(progressiveId);
    }    
  }
}
