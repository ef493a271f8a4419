/*
 * Builds the named conditions for this slot from the latest spin and start-game responses and the
 * fast-spin setting, and registers them in a condition provider. Each condition is a lambda over
 * the providers' Current and Previous values, so it is evaluated when checked, not when
 * registered. The free-spin feature conditions read FreeSpinMode from either the current spin or
 * the start-game response, and all of them are blocked on a retrigger, which falls to the default
 * free-spins condition instead. RegisterConditions has to run before the state machine behavior
 * fetches IS_WHEEL_GAME and IS_WHEEL_GAME_RECOVERY.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Slot.Slot326.Conditions;
namespace TelmeRia.Slot.Slot.Slot369.StateMachine
{
    public class Slot369ConditionRegistrar : IConditionRegistrar
    {
        protected IResponseProvider<Slot369MaasSpinModel> _spinResponseProvider;
        protected IResponseProvider<Slot369MaasStartGameModel> _startGameResponseProvider;
        protected FastSpinDataProvider _fastSpinDataProvider;

        /// <summary>
        /// Separate SpinResponse provider, used only to wrap the IsRegularSpins condition.
        /// </summary>
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot369ConditionRegistrar(IResponseProvider<Slot369MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot369MaasStartGameModel> startGameResponseProvider,
            FastSpinDataProvider fastSpinDataProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _fastSpinDataProvider = fastSpinDataProvider;
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // HAS_ANY_FRAMES is true only when the changes list exists and has at least one entry;
            // an empty list counts as no frames.
            var hasFramesCondition = new FuncCondition(() => _spinResponseProvider.Current?.Frames?.framesInfo?.changes != null);
            var hasFramesCountCondition = new FuncCondition(() => _spinResponseProvider.Current.Frames.framesInfo.changes.Count > 0);
            var hasChangesCondition = hasFramesCondition.And(hasFramesCountCondition);

            conditionProvider.RegisterCondition(Slot369ConditionConstants.HAS_ANY_FRAMES, hasChangesCondition);

            // Only checks that overMaxLevelRewards is present, not that it holds anything.
            var hasOverpayCondition = new FuncCondition(() => _spinResponseProvider.Current?.Frames?.framesInfo?.overMaxLevelRewards != null);

            conditionProvider.RegisterCondition(Slot369ConditionConstants.HAS_ANY_OVERPAY_FRAMES, hasOverpayCondition);

            // True when the total free-spin count grew since the previous spin and the previous
            // total was already above zero. For example, previous 5 and current 8 is a retrigger,
            // while previous 0 and current 10 is a first trigger, which makes IS_BASE_GAME_SCATTER
            // true instead. With no previous response, the lifted comparison yields false.
            var retriggerCondition = new FuncCondition(() => _spinResponseProvider.Current?.TotalFreeSpinCount > _spinResponseProvider.Previous?.TotalFreeSpinCount && _spinResponseProvider.Previous?.TotalFreeSpinCount > 0);
            var retrigerInvertCondition = retriggerCondition.GetInverted();
            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_FREE_SPINS_RETRIGGER, retriggerCondition);
            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_BASE_GAME_SCATTER, retrigerInvertCondition);

            // modeId 3 on either the current spin or the start-game response selects this feature.
            // The inverted retrigger condition keeps it false on a retrigger.
            var barnBonusCondition = new FuncCondition(() => _spinResponseProvider.Current?.FreeSpinMode?.modeId == 3);
            var barnBonusStartGameCondition = new FuncCondition(() => _startGameResponseProvider.Current?.FreeSpinMode?.modeId == 3);
            var barnBonusFeatureCondition = barnBonusCondition.Or(barnBonusStartGameCondition).And(retrigerInvertCondition);

            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_BARN_BONUS_FEATURE, barnBonusFeatureCondition);

            var windmillCondition = new FuncCondition(() => _spinResponseProvider.Current?.FreeSpinMode?.modeId == 2);
            var windmillStartGameCondition = new FuncCondition(() => _startGameResponseProvider.Current?.FreeSpinMode?.modeId == 2);
            var windmillFeatureCondition = windmillCondition.Or(windmillStartGameCondition).And(retrigerInvertCondition);

            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_WIND_MILL_FEATURE, windmillFeatureCondition);

            // Besides modeId 1, hefty hen also holds when the start-game response's NextRoute is
            // "reSpin".
            var reSpinsCondition = new FuncCondition(() => _startGameResponseProvider.Current.NextRoute == "reSpin");
            var henCondition = new FuncCondition(() => _spinResponseProvider.Current?.FreeSpinMode?.modeId == 1);
            var henStartGameCondition = new FuncCondition(() => _startGameResponseProvider.Current?.FreeSpinMode?.modeId == 1);
            var henFeatureCondition = henCondition.Or(henStartGameCondition).Or(reSpinsCondition).And(retrigerInvertCondition);

            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_HEFTY_HEN_FEATURE, henFeatureCondition);

            // Default free spins is (retrigger or no FreeSpinMode on the current spin) and none of
            // the three features. Each feature is already false on a retrigger, so every retrigger
            // ends up here. A first trigger with modeId 2, for example, makes windmill true and
            // default false.
            var noFeatureCondition = new FuncCondition(() => _spinResponseProvider.Current?.FreeSpinMode == null);
            var notFeatureCondition = barnBonusFeatureCondition.Or(windmillFeatureCondition).Or(henFeatureCondition).GetInverted();
            var isDefaultFreeSpinsCondition = retriggerCondition.Or(noFeatureCondition).And(notFeatureCondition);

            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_DEFAULT_FREE_SPINS, isDefaultFreeSpinsCondition);

            // Read by the state machine behavior for the Stop to Wheel transition. The recovery
            // variant reads the start-game response and is wrapped for SpinResponse before
            // registration.
            var wheelGameCondition = new FuncCondition(() => _spinResponseProvider.Current.NextRoute == "miniGame");
            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_WHEEL_GAME, wheelGameCondition);
            var wheelGameRecoveryCondition = new FuncCondition(() => _startGameResponseProvider.Current.NextRoute == "miniGame").WrapForResponse<SpinResponse>();
            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_WHEEL_GAME_RECOVERY, wheelGameRecoveryCondition);

            var isFreeSpinsCondition = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsConditionInvert = isFreeSpinsCondition.GetInverted();

            // The start popup condition combines two checks: the current response is not free
            // spins, and the start-game response does not point to the mini-game.
            var isFreeSpinsStartConditionInvert = wheelGameRecoveryCondition.GetInverted();
            var startGameCondition = isFreeSpinsConditionInvert.And(isFreeSpinsStartConditionInvert).Reduce(
                c => c,
                c => null);
            conditionProvider.RegisterCondition("ShowStartPopup", startGameCondition);

            var isRegularSpinCondition = new IsRegularSpin<SpinResponse>(isFreeSpinsCondition, new IsReSpins<SpinResponse>())
                .ToWrappedShortCondition(_responseProvider);
            // nameof drops the generic argument, so the key is "IsRegularSpins".
            conditionProvider.RegisterCondition($"{nameof(IsRegularSpin<SpinResponse>)}s", isRegularSpinCondition);


            // Both fast-spin conditions read the flag at check time, so toggling the feature
            // changes their result without registering them again.
            var isFastSpins = new FuncCondition(() => _fastSpinDataProvider.IsFastSpinFeatureEnabled);
            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_FAST_SPINS, isFastSpins);

            var isNotFastSpins = new FuncCondition(() => !_fastSpinDataProvider.IsFastSpinFeatureEnabled);
            conditionProvider.RegisterCondition(Slot369ConditionConstants.IS_NOT_FAST_SPINS, isNotFastSpins);

            // Anything that looks up these names gets a constant false condition.
            conditionProvider.RegisterCondition("IsCustomReSpins", new ValueCondition(false)); // skip
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsReSpinsStart, new ValueCondition(false)); // skip
        }
    }
}
