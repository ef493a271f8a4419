/*
 * Adds slot-end transitions on top of the base and respin behaviors. Stop goes to EndOfFreeSpins
 * when a free spin run has just ended in a bonus, EndOfFreeSpins goes to Bonus, and Bonus returns
 * to RegularSpin. Each transition object is given the shared response holder.
 */
using System.Collections.Generic;

using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot211.StateMachine;
using Monosyne.Fsm;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;

namespace TelmeRia.Slot.Slot.Slot214.StateMachine
{
    public class Slot214StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public Slot214StateMachineBehavior(ResponseHolder<TResponse> responseHolder)
            : base(responseHolder)
        {
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.SlotEnd;

        /// <summary>
        /// Lists the base and respin-or-hold-respin behaviors as requirements of this one.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.RespinOrHoldRespin;
        }

        /// <summary>
        /// No states are added here; the transitions below refer to states by name only.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("Bonus").MakeTransitionTo(
                "RegularSpin",
                t => new BonusToRegularSpin<TResponse>(t, ResponseHolder));

            builder.From("EndOfFreeSpins").MakeTransitionTo(
                "Bonus",
                t => new EndFreeSpinToBonus<TResponse>(t, ResponseHolder));

            builder.From("Stop").MakeTransitionTo(
                "EndOfFreeSpins",
                t => new StopToEndFreeSpins<TResponse>(t, ResponseHolder));
        }
    }

    public class StopToEndFreeSpins<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public StopToEndFreeSpins(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> response)
        {
            // Passes only when the current response is a bonus without scatter and has no free
            // spin entries, while the previous response still had some. For example, previous with
            // one entry and current with zero and IsBonus true passes.
            return !response.Response.IsScatter
                && response.Response.IsBonus
                && response.Response.FreeSpins.Count == 0
                && PreviousResponse.FreeSpins.Count > 0;
        }
    }
}
