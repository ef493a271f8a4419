/*
 * Extends the shared slot state machine with Slot366 behaviour on top of the immediate-stop,
 * respins, free-game and extra-win behaviours it requires. Conditions are fetched by name once,
 * during transition setup, and are checked when transitions fire. When respins end, play goes from
 * Stop through the added ScatIconCollectAll state and then on to EndOfRespins. Entering that
 * state, or Scatter, sends a response event.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;

namespace TelmeRia.Slot.Slot.Slot366.StateMachine
{
    public class Slot366SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot366;

        public Slot366SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// The states named in ConfigureTransitions, such as Stop, ExtraWin and Respins, are
        /// expected to come from these required behaviours.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.ImmediatelyStop;
            yield return StateMachineBehavior.SlotRespins;
            yield return StateMachineBehavior.FreeGame;
            yield return StateMachineBehavior.ExtraWin;
        }

        protected override void ConfigureStates(
            IStateMachineBehaviorBuilder builder, Monosyne.Fsm.ExclusiveState stm)
        {
            builder.OnState("Scatter").SubscribeOnEntered(() => { SendResponseEvent(stm); });
            builder.AddResponseState(Slot366StateMachineStates.ScatIconCollectAll)
                .SubscribeOnEntered(() => { SendResponseEvent(stm); });
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var reSpinsRecoveryCondition = _conditionProvider.GetCondition<ICondition>("IsReSpinsRecovery");
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            var startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
            var isScatter = _conditionProvider.GetCondition<ICondition>("IsScatter");
            var reSpinsCondition = _conditionProvider.GetCondition<ICondition>("IsReSpins");
            var endReSpinCondition = _conditionProvider.GetCondition<ICondition>("IsReSpinsEnd");

            // The lambdas ignore the current and previous responses and only ask the named
            // condition, so the condition must read game state on its own.
            builder.From("InitGame").MakeTransitionTo("RespinsRecovery",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                    new ResponseFuncCondition<TResponse>((current, previous) => reSpinsRecoveryCondition.IsSatisfied())));
            // StopToExtraWin gets the extra-win condition and a second condition that is true when
            // free spins are starting.
            builder.From("Scatter").MakeTransitionTo("ExtraWin",
                t => new StopToExtraWin<TResponse>(t, ResponseHolder, isExtraWin,
                    new ResponseFuncCondition<SpinResponse>((response, spinResponse) =>
                        startFreeSpinsCondition.IsSatisfied())));
            // This path back to Scatter takes its action from the StopToScatter transition
            // registered from Stop to Scatter.
            builder.From("ExtraWin").BuildTransitionTo("Scatter",
                            t => new ConditionalTransition(t, isScatter))
                .TakeActionFromTransition<StopToScatter<TResponse>>("Stop", "Scatter");
            // Respins begin only while the respins condition holds and the respins-end condition
            // does not. Combining the two this way keeps this path from clashing with the
            // Stop-to-ScatIconCollectAll path below.
            builder.From("ExtraWin")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginRespins",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        new ResponseFuncCondition<TResponse>((current, previous) =>
                            (reSpinsCondition.And(endReSpinCondition.GetInverted()).IsSatisfied()))));
            // When respins end, Stop leads to ScatIconCollectAll. The action comes from the
            // StopToRespins transition registered from Stop to Respins.
            builder.From("Stop").BuildTransitionTo(Slot366StateMachineStates.ScatIconCollectAll,
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        new ResponseFuncCondition<TResponse>((current, previous) =>
                            (endReSpinCondition.IsSatisfied()))))
                .TakeActionFromTransition<StopToRespins<TResponse>>("Stop", "Respins");
            // AcceptedTransition is built with a null condition here, and it is the only
            // transition configured out of ScatIconCollectAll.
            builder.From(Slot366StateMachineStates.ScatIconCollectAll).BuildTransitionTo("EndOfRespins",
                t => new AcceptedTransition(t, null));
            // This is refreshed last, after the other Stop transitions have been added.
            builder.From("Stop")
                .RefreshTransitionTo<StopToImmediatelyStop<TResponse>>("ImmediatelyStop");
        }
    }
}
