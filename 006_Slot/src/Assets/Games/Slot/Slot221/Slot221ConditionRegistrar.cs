/*
 * Registers named conditions with a provider. Each condition is a closure over the spin response,
 * bet manager, start-game response or slot state provider, so it reads the data current at check
 * time rather than at registration. The free-spins and bonus conditions are built once: they are
 * registered under their own names and also combined with response and autospin state into
 * IsRegularSpins.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common.API.Model.Machine;
using System;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221ConditionRegistrar : IConditionRegistrar
  {
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IBetManagerProvider _betManagerProvider;
    private readonly IStartGameResponseProvider _startGameResponseProvider;
    private readonly ISlotStateProvider _stateProvider;

    public Slot221ConditionRegistrar(
      IResponseProvider<SpinResponse> responseProvider,
      IBetManagerProvider betManagerProvider,
      IStartGameResponseProvider startGameResponseProvider,
      ISlotStateProvider stateProvider)
    {
      this._responseProvider = responseProvider;
      this._betManagerProvider = betManagerProvider;
      this._startGameResponseProvider = startGameResponseProvider;
      this._stateProvider = stateProvider;
    }

    public void RegisterConditions(IConditionProvider provider)
    {
      ICondition isFreeSpins = new IsFreeSpins<SpinResponse>().WrapWithProvider<SpinResponse>(this._responseProvider);
      FuncCondition isBonus = new FuncCondition((Func<bool>) (() => this._responseProvider.Current.IsBonus));
      // JackpotWin holds when the progressive state's currentProgress is positive: a progress of 2
      // passes, while 0 fails.
      provider.RegisterCondition("JackpotWin", (IConditionBase) new FuncCondition<ProgressiveState>((Func<ProgressiveState, bool>) (state => state.currentProgress > 0)));
      provider.RegisterCondition("JackpotUpdate", (IConditionBase) new ValueCondition<SpinResponse, int>(true));
      provider.RegisterCondition("IsFreeSpins", (IConditionBase) isFreeSpins);
      // Requires the bet manager to be a FeatureBetFeatureManager, or the cast throws. Holds only
      // when the win exceeds the total feature value and the win type is not any extra win.
      provider.RegisterCondition("RandomSoundPlay", (IConditionBase) new FuncCondition<SpinResponse>((Func<SpinResponse, bool>) (r => ((FeatureBetFeatureManager) (object) this._betManagerProvider.BetManager).TotalFeatureValue < r.WinAmount && !r.WinType.IsAnyExtraWin())));
      // Reads the start-game response, not the current spin, and holds when its spin response
      // lists at least one free spin.
      FuncCondition onStartCondition = new FuncCondition((Func<bool>) (() => this._startGameResponseProvider.Response.SpinResponse.FreeSpins.Count > 0));
      provider.RegisterCondition("OnStartCondition", (IConditionBase) onStartCondition);
      provider.RegisterCondition("IsRegularSpins", (IConditionBase) new FuncCondition((Func<bool>) (() => this.IsRegularSpin(isFreeSpins, (ICondition) isBonus))));
      provider.RegisterCondition("IsBonus", (IConditionBase) isBonus);
    }

    private bool IsRegularSpin(
      ICondition fsCondition,
      ICondition bonusCondition)
    {
      // The spin counts as regular only when all four checks are false: no free-spins state, no
      // free spins in the current response, no autospins and no bonus.
      bool isFreeSpins = fsCondition.IsSatisfied();
      bool isBonus = bonusCondition.IsSatisfied();
      bool hasFreeSpins = this._responseProvider.Current.FreeSpins.Count > 0;
      bool isAutospins = this._stateProvider.IsAutospins;
      return !isFreeSpins && !hasFreeSpins && !isAutospins && !isBonus;
    }
  }
}
