/*
 * Adds a re-spins extra-win behavior to the game state machine and requires the ReSpins, FreeSpins
 * and ExtraWin behaviors to be present. It routes an "ExtraWin" state into the re-spin flow. That
 * state is entered from "EndOfRespins" after re-spins and from "Stop" before re-spins begin. From
 * there it leads on to "FreeSpin", "Idle", "Scatter" or "BeginRespins". The behavior configures no
 * states of its own, only transitions.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    public class Slot287ReSpinExtraWinBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpinsExtraWin;

        public Slot287ReSpinExtraWinBehavior(IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.ReSpins;
            yield return StateMachineBehavior.FreeSpins;
            yield return StateMachineBehavior.ExtraWin;
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // True when re-spins have ended but free spins have not, meaning free spins are still
            // pending after the re-spins. The condition is scoped to all three state machines.
            var freeSpinCondition = new CompositeResponseCondition<TResponse>(
                    new IsReSpinsEnd<TResponse>(),
                    new IsFreeSpinsEnd<TResponse>().GetInverted())
                .IncludedInStateMachines(
                    StateMachineBehavior.ReSpins, 
                    StateMachineBehavior.FreeSpins, 
                    StateMachineBehavior.ExtraWin);

            // True when free spins have ended and there is no scatter. It guards ExtraWin to Idle,
            // so the game returns to idle only when nothing else follows.
            var isReSpinsEnd = new CompositeResponseCondition<TResponse>(
                    new IsFreeSpinsEnd<TResponse>(),
                    new IsScatter<TResponse>().GetInverted())
                .IncludedInStateMachine(StateMachineBehavior.ReSpins);
            // Marks the response on which re-spins start. It is paired with the extra-win check on
            // the Stop path below.
            var respinStartCondition = new IsReSpinsStart<TResponse>()
                .IncludedInStateMachine(StateMachineBehavior.ReSpins);
            // The extra-win condition is resolved by name from the provider, and that one instance
            // is shared by both transitions into ExtraWin.
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            
            // After re-spins end, the extra-win condition and the pending free-spin condition are
            // both handed to the transition. How the two combine is decided inside
            // EndRespinsToExtraWinTransition.
            builder
                .From("EndOfRespins")
                    .MakeTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin",
                        t => new EndRespinsToExtraWinTransition<TResponse>(t, 
                            ResponseHolder, 
                            extraWinCondition, 
                            freeSpinCondition));

            // Three exits from ExtraWin are declared. Idle and Scatter are limited to the ReSpins
            // state machine here, while FreeSpin carries no such restriction at this point.
            builder
                .From("ExtraWin")
                    .MakeTransitionTo<EndRespinsToFreeSpin<TResponse>>("FreeSpin",
                        t => new EndRespinsToFreeSpin<TResponse>(t, ResponseHolder))
                    .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Idle", 
                        t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isReSpinsEnd)
                             .IncludedInStateMachine(StateMachineBehavior.ReSpins))
                    .MakeTransitionTo<EndRespinsToScatter<TResponse>>("Scatter",
                        t => new EndRespinsToScatter<TResponse>(t, ResponseHolder)
                             .IncludedInStateMachine(StateMachineBehavior.ReSpins));

            // An extra win can also appear on the Stop that starts re-spins. That transition
            // receives the extra-win condition together with the re-spin start condition.
            builder
                .From("Stop")
                    .MakeTransitionTo<StopToBeginReSpinsExtraWin<TResponse>>("ExtraWin",
                        t => new StopToBeginReSpinsExtraWin<TResponse>(t,
                            ResponseHolder,
                            extraWinCondition,
                            respinStartCondition));

            // Completes the Stop, ExtraWin, BeginRespins path. This transition is built with its
            // action taken from the "Stop" state.
            builder
                .From("ExtraWin")
                    .BuildTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins",
                        t => new StopToBeginRespins<TResponse>(t, ResponseHolder))
                    .TakeActionFromState("Stop");
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, Monosyne.Fsm.ExclusiveState stm)
        {
        }
    }
}
