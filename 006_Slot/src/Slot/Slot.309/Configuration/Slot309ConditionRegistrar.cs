/*
 * Registers named spin-response conditions with a condition provider, mostly as checks on the
 * current response's free-spin mode id, scatter flag and features. The super-free-spins mode id is
 * read from the injected mode-id config each time a predicate runs. Most conditions are wrapped
 * with the response provider before registration. The walking-icons condition is built by
 * combining other conditions. RegisterConditions must run before the provider can be asked for any
 * of these names.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Регистратор условий
    /// </summary>
    public class Slot309ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly Slot309ModeIdConfig _modeIdConfig;

        public Slot309ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, Slot309ModeIdConfig modeIdConfig)
        {
            _responseProvider = responseProvider;
            _modeIdConfig = modeIdConfig;
        }

        /// <summary>
        /// Произвести регистрацию условий
        /// </summary>
        /// <param name="conditionProvider"> Поставщик условий </param>
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Each lambda gets two responses, c and p; these first four share the comparison
            // against SuperFreeSpinsModeId and differ only in the extra check on c.IsScatter or on
            // p being null.
            var superFreeSpinsStart = new ResponseFuncCondition<SpinResponse>((c, p) => c.freeSpinModeId == _modeIdConfig.SuperFreeSpinsModeId && c.IsScatter);
            var superFreeSpinsMode = new ResponseFuncCondition<SpinResponse>((c, p) => c.freeSpinModeId == _modeIdConfig.SuperFreeSpinsModeId);
            // Holds only when p is null, so it does not hold when a p response is supplied, even
            // in the same mode.
            var superFreeSpinsRecovery = new ResponseFuncCondition<SpinResponse>((c, p) => p == null && c.freeSpinModeId == _modeIdConfig.SuperFreeSpinsModeId);
            var superFreeSpins = new ResponseFuncCondition<SpinResponse>((c, p) => c.freeSpinModeId == _modeIdConfig.SuperFreeSpinsModeId && !c.IsScatter);

            // True in free spins only when the super mode check fails. For example, free spins
            // with mode id 3 and SuperFreeSpinsModeId 5 give true, and mode id 5 gives false.
            var walkingIcon = new IsFreeSpins<SpinResponse>().And(superFreeSpinsMode.GetInverted()).ToResponseCondition();

            // Holds whenever p is null, whatever c contains.
            conditionProvider.RegisterCondition(
                "OnStartCondition",
                new ResponseFuncCondition<SpinResponse>((c, p) => p == null).WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition(
                "ProgressCompleted",
                new ResponseFuncCondition<SpinResponse>((c, p) => c.IsFeatureExists("DYNAMIC_ICON")).WrapWithProvider(_responseProvider));

            // Combines the null p check with a scatter-type minigame on c.
            conditionProvider.RegisterCondition(
                "IsBonusRecovery",
                new ResponseFuncCondition<SpinResponse>((c, p) => p == null && c.IsScatterTypeMinigame()).WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition(
                "IsSuperFreeSpinsStart",
                superFreeSpinsStart.WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition(
                "IsFreeSpinsStartOrFreeSpins",
                superFreeSpinsStart.WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition(
                "IsSuperFreeSpinsMode",
                superFreeSpinsMode.WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition(
                "IsSuperFreeSpinsRecovery",
                superFreeSpinsRecovery.WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition(
                "IsSuperFreeSpins",
                superFreeSpins.ToResponseCondition());

            conditionProvider.RegisterCondition(
                "IsFreeSpinsEnd",
                new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition(
                "IsFreeSpins",
                new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition(
                "IsScatter",
                new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider));

            // Registered as built, without WrapWithProvider, because ToResponseCondition already
            // produced the registered form.
            conditionProvider.RegisterCondition("IsWalkingIcons", walkingIcon);
        }
    }
}
