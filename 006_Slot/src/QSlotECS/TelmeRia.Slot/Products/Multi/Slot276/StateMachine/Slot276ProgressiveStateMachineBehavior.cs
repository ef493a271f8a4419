/*
 * Inserts a Progressive response state after Stop: when the IsProgressiveEnabled response
 * condition holds, Stop leads to Progressive. On entry, Progressive forwards the current response
 * as an event. From there the machine can go to FreeSpin, Scatter, Bonus, RegularSpin or ExtraWin.
 * The state name comes from the constant in Slot276GameStateMachineStates so that it matches the
 * string used in these transitions.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot276.StateMachine
{
    public class Slot276ProgressiveStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.MultipleFeatureBaseGame;

        public Slot276ProgressiveStateMachineBehavior(ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.FreeSpin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Builds the ResponseEvent directly from ResponseHolder.CurrentResponse instead of
            // calling SendResponseEvent as the other Slot276 behaviors do.
            builder
                .AddResponseState(Slot276GameStateMachineStates.Progressive)
                .SubscribeOnEntered(() => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Inverts a composite of IsFreeSpins and IsReSpins, so it holds on a response that is
            // not a free-spin or re-spin response. It is passed as the second condition of the
            // ExtraWin transition below, beside the looked-up IsExtraWin condition.
            var regularSpinCondition = new CompositeResponseCondition<TResponse>(false, new ICondition<TResponse, TResponse>[]
                                                                   {
                                                                       new IsFreeSpins<TResponse>(),
                                                                       new IsReSpins<TResponse>()
                                                                   })
                                                                   .GetInverted();
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            var progressiveCondition = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("IsProgressiveEnabled");

            // Progressive is entered from Stop only when IsProgressiveEnabled holds on the held
            // response.
            builder.From("Stop").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Progressive", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, progressiveCondition));
            // The exits mirror the usual Stop outcomes, each using the same Stop-to-X transition
            // type, so Progressive can sit between Stop and whichever state follows.
            builder
                .From("Progressive")
                .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToScatter<TResponse>>("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToBonus<TResponse>>("Bonus", t => new StopToBonus<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, regularSpinCondition));
        }
    }
}
