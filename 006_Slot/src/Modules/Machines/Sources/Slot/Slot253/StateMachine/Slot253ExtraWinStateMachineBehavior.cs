/*
 * Adds an ExtraWin behavior to the game state machine that requires the RegularSpin and FreeSpins
 * behaviors and adds no states of its own. Its only transition leads from the ExtraWin state to
 * RegularSpin through Slot253StopToRegularSpin. That transition reposts the response and fires
 * only when the response is not a scatter and has no free spins.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot253.StateMachine
{
    public class Slot253ExtraWinStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ExtraWin;

        public Slot253ExtraWinStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        /// <summary>
        /// The transition below targets the RegularSpin state by name, which this behavior relies
        /// on another behavior to supply.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.RegularSpin;
            yield return StateMachineBehavior.FreeSpins;
        }

        /// <summary>
        /// Left empty: the states are referred to by name in ConfigureTransitions and are not
        /// created here.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("ExtraWin")
                   .MakeTransitionTo<Slot253StopToRegularSpin<TResponse>>("RegularSpin", t => new Slot253StopToRegularSpin<TResponse>(t, ResponseHolder));
        }
    }

    public class Slot253StopToRegularSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public Slot253StopToRegularSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        /// <summary>
        /// Example: IsScatter false with zero free spins passes; a scatter, or any free spins in
        /// the list, keeps this transition from firing.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return !re.Response.IsScatter && re.Response.FreeSpins.Count == 0;
        }
    }
}
