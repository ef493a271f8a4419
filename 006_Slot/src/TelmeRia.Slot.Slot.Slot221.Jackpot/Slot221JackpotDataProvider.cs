/*
 * Extends the Slot212 jackpot data provider so that each jackpot item gets a Slot221
 * progressive-state provider. That provider is fed by spin responses, the start-game response, the
 * bet manager and two named conditions.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot212.Jackpot;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot221.Jackpot
{
  public class Slot221JackpotDataProvider : Slot212JackpotDataProvider
  {
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot221JackpotDataProvider(IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider)
      : base(conditionProvider)
    {
      _responseProvider = responseProvider;
    }

    protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
    {
      // Both conditions are resolved again for every item, by the names JackpotUpdate and
      // JackpotWin.
      var jackpotUpdateCondition = ConditionProvider.GetCondition<ICondition<SpinResponse, int>>("JackpotUpdate");
      var winCondition = ConditionProvider.GetGenericCondition<ProgressiveState>("JackpotWin");
      return new Slot221ProgressiveStateJackpotDataProvider(item, MachineEnvironment.EventAggregator, _responseProvider, StartGameResponse, MachineEnvironment.BetManager, jackpotUpdateCondition, winCondition);
    }
  }
}
