/*
 * Adds a Progress response state to the re-spins state machine and gives EndOfRespins a transition
 * into it, taken when the condition IsProgressUpdateOnFeatureEnd holds. It lists Slot278 and
 * ReSpinsExtraWin as required behaviors, whose states it links to. From Progress the machine goes
 * on to ExtraWin, Idle, FreeSpin, EndOfFreeSpins or Scatter, the same targets EndOfRespins has
 * directly.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot278.StateMachine;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// Slot 278's progress state: re-spins that end with the global progress changed (the condition
    /// IsProgressUpdateOnFeatureEnd) pass through the Progress state before the extra win or idle.
    /// </summary>
    public class Slot278StateMachineProgressBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot278Progress;

        public Slot278StateMachineProgressBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Slot278;
            yield return StateMachineBehavior.ReSpinsExtraWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Registered as a response state; entering it sends the response event to the root
            // state machine stm, which drives the next transition out of Progress.
            builder.AddResponseState(Slot278StateMachineStates.Progress);
            builder.OnState(Slot278StateMachineStates.Progress).SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Conditions are looked up once, when transitions are configured; the lambda below
            // calls IsSatisfied on every evaluation, so its answer follows the live state.
            var isProgressUpdate = _conditionProvider.GetCondition<ICondition>("IsProgressUpdateOnFeatureEnd");
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            // Combines IsReSpinsEnd with the inverse of IsFreeSpinsEnd; it is given to the
            // ExtraWin transition out of Progress together with IsExtraWin.
            var isReSpinsEndOnly = new CompositeResponseCondition<TResponse>(new IsReSpinsEnd<TResponse>(), new IsFreeSpinsEnd<TResponse>().GetInverted());

            // The Progress transition is made before the others are refreshed. Its condition
            // ignores the response and its arguments c and p and asks only
            // IsProgressUpdateOnFeatureEnd. The direct routes to ExtraWin, Idle, FreeSpin,
            // EndOfFreeSpins and Scatter are refreshed after it.
            builder.From("EndOfRespins")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(Slot278StateMachineStates.Progress,
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, new ResponseFuncCondition<TResponse>((c, p) => isProgressUpdate.IsSatisfied())))
                .RefreshTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin")
                .RefreshTransitionTo<EndRespinsToIdle<TResponse>>("Idle")
                .RefreshTransitionTo<EndRespinsToFreeSpin<TResponse>>("FreeSpin")
                .RefreshTransitionTo<EndRespinsToEndFreeSpin<TResponse>>("EndOfFreeSpins")
                .RefreshTransitionTo<EndRespinsToScatter<TResponse>>("Scatter");

            // Progress gets its own instances of the transitions EndOfRespins uses. Only the
            // ExtraWin one takes extra conditions, IsExtraWin and isReSpinsEndOnly; the others
            // take just the response holder.
            builder.From(Slot278StateMachineStates.Progress)
                .MakeTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin",
                    t => new EndRespinsToExtraWinTransition<TResponse>(t, ResponseHolder, isExtraWin, isReSpinsEndOnly))
                .MakeTransitionTo<EndRespinsToIdle<TResponse>>("Idle", t => new EndRespinsToIdle<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<EndRespinsToFreeSpin<TResponse>>("FreeSpin", t => new EndRespinsToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<EndRespinsToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new EndRespinsToEndFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<EndRespinsToScatter<TResponse>>("Scatter", t => new EndRespinsToScatter<TResponse>(t, ResponseHolder));
        }
    }
}
