/*
 * Registers named conditions for slot 343, mostly predicates over the current and previous spin
 * responses, and uses the free-spin mode id from the Slot309 config to pick out super free spins.
 * Most conditions pass through WrapWithProvider with the response provider. The IsBonus
 * FuncCondition reads the provider's Current each time it is checked. Several names share one
 * predicate instance, so editing a predicate changes every name registered with it.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot309;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot343.Conditions;

public class Slot343ConditionRegistrar : IConditionRegistrar
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot309ModeIdConfig _modeIdConfig;
    
    public Slot343ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, Slot309ModeIdConfig modeIdConfig)
    {
        _responseProvider = responseProvider;
        _modeIdConfig = modeIdConfig;
    }
    
    public void RegisterConditions(IConditionProvider conditionProvider)
    {
        // A super free spins start is the super mode id together with a scatter hit. The
        // walking-icons predicate below is the same mode without a scatter, so the two never both
        // hold for one response.
        var responseSuperFreeSpinsStartCondition = new ResponseFuncCondition<SpinResponse>((current, previous) =>
            current.freeSpinModeId == _modeIdConfig.SuperFreeSpinsModeId && current.IsScatter);

        var responseSuperFreeSpinsCondition =
            new ResponseFuncCondition<SpinResponse>((current, previous) =>
                current.freeSpinModeId == _modeIdConfig.SuperFreeSpinsModeId);

        // A null previous response marks the first response seen, so being in the super mode at
        // that point counts as a recovery.
        var responseSuperFreeSpinsRecoveryCondition =
            new ResponseFuncCondition<SpinResponse>((current, previous) =>
                previous == null && current.freeSpinModeId == _modeIdConfig.SuperFreeSpinsModeId);
        
        var responseWalkingIconsCondition = new ResponseFuncCondition<SpinResponse>((current, previous) =>
            current.freeSpinModeId == _modeIdConfig.SuperFreeSpinsModeId && !current.IsScatter);
        
        // True during free spins that are not in the super free spins mode.
        var combinedResponseOr = new IsFreeSpins<SpinResponse>().And(responseSuperFreeSpinsCondition.GetInverted())
            .ToResponseCondition();

        // Base game means no free spins left, with an amount of zero or less, and no bonus.
        var responseBaseGameConditions = new ResponseFuncCondition<SpinResponse>((current, previous) =>
            current.FreeSpinsAmount <= 0 && !current.IsBonus);
        
        var isBonusCondition = new FuncCondition(() => { return _responseProvider.Current.IsBonus; });
        
        conditionProvider.RegisterCondition("IsBonus", isBonusCondition);
        conditionProvider.RegisterCondition("OnStartCondition",
            new ResponseFuncCondition<SpinResponse>((current, previous) => previous == null).WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("ProgressCompleted",
            new ResponseFuncCondition<SpinResponse>((current, previous) => SpinResponseExtensions.IsFeatureExists(current, "DYNAMIC_ICON")).WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("IsBonusRecovery",
            new ResponseFuncCondition<SpinResponse>((current, previous) => previous == null &&
                SpinResponseExtensions.IsScatterTypeMinigame(current)).WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("IsSuperFreeSpinsStart",
            responseSuperFreeSpinsStartCondition.WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("IsFreeSpinsStartOrFreeSpins",
            responseSuperFreeSpinsStartCondition.WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("IsSuperFreeSpinsMode",
            responseSuperFreeSpinsCondition.WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("IsSuperFreeSpinsRecovery",
            responseSuperFreeSpinsRecoveryCondition.WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("IsSuperFreeSpins",
            responseWalkingIconsCondition.ToResponseCondition());
        conditionProvider.RegisterCondition("IsFreeSpinsEnd",
            new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("IsFreeSpins",
            new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider));
        conditionProvider.RegisterCondition("IsScatter",
            new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider));
        // JackpotUpdate and IsSpinProgressActive are constant true. JackpotWin checks
        // currentProgress above zero, so a progress of 0 is false and a progress of 1 is true.
        conditionProvider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));
        conditionProvider.RegisterCondition("JackpotWin", new FuncCondition<ProgressiveState>(state => state.currentProgress > 0));
        conditionProvider.RegisterCondition("IsWalkingIcons",
            combinedResponseOr);
        conditionProvider.RegisterCondition("IsSpinProgressActive",
            new ValueCondition(true));
        conditionProvider.RegisterCondition("SlotInBaseGame",
            responseBaseGameConditions.WrapWithProvider(_responseProvider));
    }
}
