/*
 * Registers the named conditions this slot's scene logic queries with a condition provider. They
 * are built from the spin response, the start-game response, the slot state, the free-spin and
 * regular configs and the feature bet manager. Most conditions are lambdas that read the
 * provider's current response or the manager's values when evaluated, not when registered, so
 * RegisterConditions can run before any spin. Helper methods build the composite free-spin
 * conditions, and the regular-spin and random-sound tests that those lambdas call.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot273
{
  internal class Slot273ConditionRegistrar : IConditionRegistrar
  {
    private readonly Slot273FreeSpinsConfig _freespinConfig;
    private readonly FeatureBetFeatureManager _featureBet;
    private readonly Slot273RegularConfig _regularConfig;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IStartGameResponseProvider _startGameResponseProvider;
    private readonly ISlotStateProvider _stateProvider;

    public Slot273ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
      IStartGameResponseProvider startGameResponseProvider, ISlotStateProvider stateProvider,
      Slot273RegularConfig regularConfig, Slot273FreeSpinsConfig freespinConfig, FeatureBetFeatureManager featureBet)
    {
      _regularConfig = regularConfig;
      _freespinConfig = freespinConfig;
      _featureBet = featureBet;
      _responseProvider = responseProvider;
      _startGameResponseProvider = startGameResponseProvider;
      _stateProvider = stateProvider;
    }

    /// <summary>
    /// True only when nothing special is under way: the free-spins and bonus conditions are
    /// unsatisfied, the current response has no free spins queued, autospins are off and the
    /// response is not a scatter. Both conditions arrive as the same instances that
    /// RegisterConditions registers under their own names.
    /// </summary>
    private bool IsRegularSpin(ICondition fsCondition, ICondition bonusCondition)
    {
      var isFreeSpins = fsCondition.IsSatisfied();
      var isBonus = bonusCondition.IsSatisfied();
      var fsListNotEmpty = _responseProvider.Current.FreeSpins.Count > 0;
      var isAutoSpin = _stateProvider.IsAutospins;
      return !isFreeSpins && !fsListNotEmpty && !isAutoSpin && !isBonus && !_responseProvider.Current.IsScatter;
    }

    /// <summary>
    /// Pairs the free-spins check with a test that the regular engine's active game zone equals
    /// freeSpinMode; the first composite argument is false here, unlike the true in
    /// GetFreeSpinsCondition.
    /// </summary>
    private IResponseCondition<SpinResponse> CreateCondition(int freeSpinMode)
    {
      return new CompositeResponseCondition<SpinResponse>(false, new ICondition<SpinResponse, SpinResponse>[]
      {
        GetFreeSpinsCondition(),
        new ResponseFuncCondition<SpinResponse>((c, p) => c.GetActiveGameZone(_regularConfig.RegularEngineIndex) == freeSpinMode),
      });
    }

    private IResponseCondition<SpinResponse> GetFreeSpinsCondition()
    {
      return new CompositeResponseCondition<SpinResponse>(true, new ICondition<SpinResponse, SpinResponse>[]
      {
        new IsFreeSpinsStart<SpinResponse>(),
        new IsFreeSpins<SpinResponse>(),
        new IsFreeSpinsEnd<SpinResponse>(),
      });
    }

    /// <summary>
    /// Example: with TotalFeatureValue 100, a win of 150 qualifies unless its win type is any extra
    /// win or the response is a bonus, while a win of exactly 100 never does.
    /// </summary>
    private bool IsRandomSoundNeedToPlay(SpinResponse response)
    {
      return response.WinAmount > _featureBet.TotalFeatureValue &&
             !ExtraWinHelper.IsAnyExtraWin(response.WinType) && !response.IsBonus;
    }

    public void RegisterConditions(IConditionProvider conditionProvider)
    {
      // Wrapped with the response provider so it can be checked without arguments, as
      // IsRegularSpin does; it and isBonus are shared between their own registrations and
      // IsRegularSpins.
      var isFreeSpins = new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider);
      var isBonus = new FuncCondition(() => _responseProvider.Current.IsBonus);
      var isStartResponse = new FuncCondition(() => _startGameResponseProvider.Response.SpinResponse.FreeSpins.Count > 0);
      conditionProvider.RegisterCondition("JackpotWin", new FuncCondition<ProgressiveState>(state => state.currentProgress > 0));
      conditionProvider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));
      conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins);
      conditionProvider.RegisterCondition("OnStartCondition", isStartResponse);
      conditionProvider.RegisterCondition("MinimumFeatureBet", new FuncCondition(() => _featureBet.FeatureBetId == 0));
      conditionProvider.RegisterCondition("IsRegularSpins", new FuncCondition(() => IsRegularSpin(isFreeSpins, isBonus)));
      conditionProvider.RegisterCondition("IsScatter",
        new FuncCondition<SpinResponse>(r => r.IsScatterTypeMinigame()));
      conditionProvider.RegisterCondition("RandomSoundPlay",
        new FuncCondition<SpinResponse>(IsRandomSoundNeedToPlay));
      conditionProvider.RegisterCondition("IsBonus", isBonus);
      conditionProvider.RegisterCondition("IsFreeSpinsEnd", new IsFreeSpinsEnd<SpinResponse>());
      var isBonusAndFreeSpinsRecovery = new ResponseFuncCondition<SpinResponse>((current, previous) =>
        current.IsBonus && current.IsScatter);
      conditionProvider.RegisterCondition("IsBonusAndFreeSpinsRecovery", isBonusAndFreeSpinsRecovery);
      var bonusToExtraWin = new ResponseFuncCondition<SpinResponse>((current, previous) =>
        ExtraWinHelper.IsAnyExtraWin(current.WinType));
      conditionProvider.RegisterCondition("BonusToExtraWin", bonusToExtraWin);
      // The four layout conditions differ only in which free-spin config index is compared against
      // the active game zone.
      conditionProvider.RegisterCondition("IsFreeSpins5x3", CreateCondition(_freespinConfig.FreeSpins5x3Index));
      conditionProvider.RegisterCondition("IsFreeSpins5x4", CreateCondition(_freespinConfig.FreeSpins5x4Index));
      conditionProvider.RegisterCondition("IsFreeSpins5x5", CreateCondition(_freespinConfig.FreeSpins5x5Index));
      conditionProvider.RegisterCondition("IsFreeSpins5x6", CreateCondition(_freespinConfig.FreeSpins5x6Index));
    }
  }
}
