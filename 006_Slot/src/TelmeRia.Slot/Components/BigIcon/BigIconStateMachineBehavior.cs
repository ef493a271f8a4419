/*
 * Adds a "BigIcons" response state to the game state machine and reroutes the stop through it.
 * When the big icon calculator reports big icons, "Stop" goes to "BigIcons" first, and from there
 * the same stop transitions lead on to scatter, bonus, free spins or a regular spin. Entering the
 * state sends the response event to the state machine, and the behavior declares Base as the one
 * it requires.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Components.BigIcon
{
    /// <summary>
    /// The "BigIcons" state (its work is the "BigIcons" worker's): a stopped spin whose big icon calculator finds big icons
    /// goes there first, and from there on where the stop would have gone.
    /// </summary>
    public class BigIconStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// Asked on each stop whether the spin has big icons; the same calculator is what the
        /// processor reads the icons from.
        /// </summary>
        private readonly IBigIconCalculator _bigIconCalculator;

        public BigIconStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IBigIconCalculator bigIconCalculator)
            : base(responseHolder)
        {
            _bigIconCalculator = bigIconCalculator;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.BigIcons;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.AddResponseState("BigIcons");
            // Entering "BigIcons" hands the state machine to SendResponseEvent, so the state
            // reacts to the response like the other response states.
            builder.OnState("BigIcons").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The condition ignores both the current and the previous response and asks the
            // calculator alone, so the answer depends only on the state the calculator holds when
            // the stop's transitions are checked.
            var isBigIcons = new ResponseFuncCondition<TResponse>((current, previous) => _bigIconCalculator.IsBigIcons());
            // The "BigIcons" transition is made before the usual stop transitions are refreshed,
            // so where transitions are tried in order, big icons are checked ahead of scatter,
            // bonus, free spins and the regular spin.
            builder.From("Stop")
                   .MakeTransitionTo("BigIcons", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isBigIcons))
                   .RefreshTransitionTo<StopToScatter<TResponse>>("Scatter")
                   .RefreshTransitionTo<StopToBonus<TResponse>>("Bonus")
                   .RefreshTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins")
                   .RefreshTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin")
                   .RefreshTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins")
                   .RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin");
            // The same Stop* transition types are used from "BigIcons", so once the big icons have
            // played, the machine goes wherever the stop itself would have gone for this response.
            builder.From("BigIcons")
                   .MakeTransitionTo("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Bonus", t => new StopToBonus<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("BeginFreeSpins", t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder));
        }
    }
}
