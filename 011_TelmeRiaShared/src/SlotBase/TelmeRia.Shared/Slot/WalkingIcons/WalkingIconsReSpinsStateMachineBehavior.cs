/*
 * Adds the re-spins transitions to the walking icons step. It requires the walking icons and
 * re-spin behaviors and adds no states of its own. A re-spin response that went through
 * "MoveWalkingIcons" reaches "Stop" through the same three re-spins transitions (begin, re-spin,
 * end) that lead there from "MakeRequest".
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.WalkingIcons
{
    /// <summary>
    /// The re-spins part of the walking icons: a walking icons re-spin also goes "MakeRequest" -> "MoveWalkingIcons" -> "Stop",
    /// with the re-spins transitions (begin / re-spin / end of re-spins) taken from "MoveWalkingIcons" as from "MakeRequest".
    /// </summary>
    public class WalkingIconsReSpinsStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        public WalkingIconsReSpinsStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.WalkingIconsReSpins;

        /// <summary>
        /// Both behaviors are needed: this one adds transitions out of the state that the walking
        /// icons behavior adds, and it uses the re-spin behavior's transition types.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.WalkingIcons;
            yield return StateMachineBehavior.ReSpinBehavior;
        }

        /// <summary>
        /// There is nothing to add here: "MoveWalkingIcons" comes from the walking icons behavior
        /// required above.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The three re-spins transitions out of "MakeRequest" are refreshed here, as the
            // walking icons behavior does for the five base transitions.
            builder.From("MakeRequest")
                   .RefreshTransitionTo<MakeRequestToStopBeginRespins<TResponse>>("Stop")
                   .RefreshTransitionTo<MakeRequestToStopRespins<TResponse>>("Stop")
                   .RefreshTransitionTo<MakeRequestToEndRespins<TResponse>>("Stop");

            // Each transition is a new instance over the same response holder. Unlike the base
            // transitions in the walking icons behavior, these take their action from the
            // "MakeRequest" state, not from a matching "MakeRequest"-to-"Stop" transition.
            builder.From(WalkingIconsStateMachineBehavior<TResponse>.MoveWalkingIcons)
                   .BuildTransitionTo("Stop", t => new MakeRequestToStopBeginRespins<TResponse>(t, ResponseHolder)).TakeActionFromState("MakeRequest").Then()
                   .BuildTransitionTo("Stop", t => new MakeRequestToStopRespins<TResponse>(t, ResponseHolder)).TakeActionFromState("MakeRequest").Then()
                   .BuildTransitionTo("Stop", t => new MakeRequestToEndRespins<TResponse>(t, ResponseHolder)).TakeActionFromState("MakeRequest");
        }
    }
}
