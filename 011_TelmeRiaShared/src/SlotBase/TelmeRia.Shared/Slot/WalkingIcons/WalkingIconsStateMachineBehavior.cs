/*
 * Adds a "MoveWalkingIcons" state on top of the base state machine. From "MakeRequest", a response
 * that passes the "IsWalkingIcons" condition goes to this state instead of straight to "Stop".
 * From there, five transitions reach "Stop". They match the base transitions out of "MakeRequest"
 * (scatter, bonus, begin free spin, free spin, regular spin) and reuse their actions, so only the
 * walking icons step is new.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.WalkingIcons
{
    /// <summary>
    /// Puts the "MoveWalkingIcons" state between "MakeRequest" and "Stop": when the response is a walking icons spin
    /// ("IsWalkingIcons"), the icons move first and the reels stop after, with the same transitions as from "MakeRequest".
    /// </summary>
    public class WalkingIconsStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// Public so that other behaviors, such as the re-spins one, refer to this state by the
        /// same string.
        /// </summary>
        public const string MoveWalkingIcons = "MoveWalkingIcons";

        private readonly IConditionProvider _conditionProvider;

        public WalkingIconsStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.WalkingIcons;

        /// <summary>
        /// Built on the base behavior, whose "MakeRequest" and "Stop" states and transition types
        /// this one uses.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.AddResponseState(MoveWalkingIcons);
            // AddResponseState registers the state, and each entry into it calls SendResponseEvent
            // with the given state machine.
            builder.OnState(MoveWalkingIcons).SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The condition is looked up once by its key when transitions are configured, typed
            // over the current and previous response. The one instance is shared by the
            // conditional transition below.
            var isWalkingIcons = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>(WalkingIconsConstants.IsWalkingIcons);

            // The conditional transition to "MoveWalkingIcons" is made first. The five base
            // transitions to "Stop" are then refreshed in the order listed.
            builder.From("MakeRequest")
                   .MakeTransitionTo(MoveWalkingIcons, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isWalkingIcons))
                   .RefreshTransitionTo<MakeRequestToStopScatter<TResponse>>("Stop")
                   .RefreshTransitionTo<MakeRequestToStopBonus<TResponse>>("Stop")
                   .RefreshTransitionTo<MakeRequestToStopBeginFreeSpin<TResponse>>("Stop")
                   .RefreshTransitionTo<MakeRequestToStopFreeSpin<TResponse>>("Stop")
                   .RefreshTransitionTo<MakeRequestToStopRegularSpin<TResponse>>("Stop");

            // Each transition to "Stop" is built as a new instance over the same response holder.
            // Each one takes its action from the "MakeRequest"-to-"Stop" transition of the same
            // type, so the stop after the icons move plays with the same actions as a stop
            // straight from "MakeRequest".
            builder.From(MoveWalkingIcons)
                   .BuildTransitionTo("Stop", t => new MakeRequestToStopScatter<TResponse>(t, ResponseHolder)).TakeActionFromTransition<MakeRequestToStopScatter<TResponse>>("MakeRequest", "Stop").Then()
                   .BuildTransitionTo("Stop", t => new MakeRequestToStopBonus<TResponse>(t, ResponseHolder)).TakeActionFromTransition<MakeRequestToStopBonus<TResponse>>("MakeRequest", "Stop").Then()
                   .BuildTransitionTo("Stop", t => new MakeRequestToStopBeginFreeSpin<TResponse>(t, ResponseHolder)).TakeActionFromTransition<MakeRequestToStopBeginFreeSpin<TResponse>>("MakeRequest", "Stop").Then()
                   .BuildTransitionTo("Stop", t => new MakeRequestToStopFreeSpin<TResponse>(t, ResponseHolder)).TakeActionFromTransition<MakeRequestToStopFreeSpin<TResponse>>("MakeRequest", "Stop").Then()
                   .BuildTransitionTo("Stop", t => new MakeRequestToStopRegularSpin<TResponse>(t, ResponseHolder)).TakeActionFromTransition<MakeRequestToStopRegularSpin<TResponse>>("MakeRequest", "Stop");
        }
    }
}
