/*
 * Adds the Slot315 rules to the spin state machine on top of the default and scatter behaviors. A
 * scatter now leads to free spins or to a scatter mini-game instead of straight to the end of free
 * spins. The mini-game leads to free spins or a jackpot, and the jackpot ends in idle or an extra
 * win. Entering any of the five configured states sends the response event to the machine.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot308.Behavior;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot315.Behavior
{
    public class Slot315StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot315;

        public Slot315StateMachineBehavior(IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// Both behaviors are listed as prerequisites; the Scatter, BeginFreeSpins and
        /// EndOfFreeSpins states used below are not added here.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Default;
            yield return StateMachineBehavior.Scatter;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Only ScatterMiniGame and Jackpot are new response states. The other three are found
            // by name and get the same entry handler.
            builder.AddResponseState("ScatterMiniGame").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("Jackpot").SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("BeginFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("Scatter").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var scatterToFreeSpinsCondition = new Slot308ScatterToFreeSpinsCondition<TResponse>();
            var scatterMiniGameCondition = new Slot315ScatterGameCondition<TResponse>();
            var coinsWinCondition = new Slot315CoinsWinCondition<TResponse>();
            // Passed together with the extra-win condition to the Jackpot-to-ExtraWin transition.
            // It holds when the response has an empty free-spin list.
            var regularSpinCondition = new ResponseFuncCondition<TResponse>((current, previous) => current.FreeSpins.Count == 0);
            // True only when the response is not a scatter, has an empty free-spin list and has a
            // win type that ExtraWinHelper does not count as an extra win.
            var coinsToIdleCondition = new ResponseFuncCondition<TResponse>((current, previous) => !current.IsScatter && current.FreeSpins.Count == 0 && !ExtraWinHelper.IsAnyExtraWin(current.WinType));
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            // The inherited scatter-to-end-of-free-spins transition is removed before Slot315's
            // two conditional exits from Scatter are added.
            builder.From("Scatter").RemoveTransitionTo<ScatterToEndFreespin<TResponse>>("EndOfFreeSpins");
            builder.From("Scatter").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginFreeSpins", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, scatterToFreeSpinsCondition));
            builder.From("Scatter").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ScatterMiniGame", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, scatterMiniGameCondition));

            // From the mini-game, free spins begin through the stop-to-begin transition, and the
            // jackpot is reached only when the coins-win condition holds.
            builder.From("ScatterMiniGame").MakeTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins", t => new StopToBeginFreeSpin<TResponse>((AbstractState)t, ResponseHolder)).MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Jackpot", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, coinsWinCondition));

            //jackpot
            builder.From("Jackpot").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Idle", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, coinsToIdleCondition)).MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>((AbstractState)t, ResponseHolder, extraWinCondition, regularSpinCondition));
            // ExtraWin returns to idle under the same coins-win condition that leads from the
            // mini-game to the jackpot.
            builder.From("ExtraWin").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Idle", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, coinsWinCondition));
        }
    }
}
