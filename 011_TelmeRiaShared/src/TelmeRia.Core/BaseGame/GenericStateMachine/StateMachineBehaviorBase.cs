/*
 * Shared base for behaviors: it keeps the response holder, turns a null requirement list into an
 * empty one, and exposes the protected configure steps through the interface. Its helpers post the
 * current response back to the machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.States;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>One part of the game state machine: adds its states, then its transitions.</summary>
    public interface IStateMachineBehavior
    {
        /// <summary>
        /// The ordering matches this against other behaviors' requirements, and every behavior of a
        /// required type goes before the one that requires it.
        /// </summary>
        StateMachineBehavior BehaviorType { get; }
        /// <summary>
        /// A required type that no present behavior has is skipped.
        /// </summary>
        IEnumerable<StateMachineBehavior> RequiredBehaviors { get; }
        /// <summary>
        /// Called for every behavior before any ConfigureTransitions, so transitions may name
        /// states that another behavior adds.
        /// </summary>
        void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm);
        void ConfigureTransitions(IStateMachineBehaviorBuilder builder);
    }

    public abstract class StateMachineBehaviorBase<TResponse> : IStateMachineBehavior
    {
        protected StateMachineBehaviorBase(ResponseHolder<TResponse> responseHolder)
        {
            ResponseHolder = responseHolder;
        }

        protected ResponseHolder<TResponse> ResponseHolder { get; }

        public abstract StateMachineBehavior BehaviorType { get; }

        /// <summary>
        /// An override that returns null yields no requirements.
        /// </summary>
        public IEnumerable<StateMachineBehavior> RequiredBehaviors => GetRequiredBehavior() ?? Enumerable.Empty<StateMachineBehavior>();

        protected virtual IEnumerable<StateMachineBehavior> GetRequiredBehavior() => Enumerable.Empty<StateMachineBehavior>();

        protected abstract void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm);

        protected abstract void ConfigureTransitions(IStateMachineBehaviorBuilder builder);

        void IStateMachineBehavior.ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm) => ConfigureStates(builder, stm);

        void IStateMachineBehavior.ConfigureTransitions(IStateMachineBehaviorBuilder builder) => ConfigureTransitions(builder);

        /// <summary>Posts the current response to the machine so the transitions of the state just entered can take it.</summary>
        protected void SendResponseEvent(ExclusiveState stm)
        {
            // The response is read when the event is sent, so the newest pushed response is the
            // one posted.
            stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse));
        }

        /// <summary>Like SendResponseEvent, once the machine has started (a response is there).</summary>
        protected void SendResponseEventAfterStart(ExclusiveState stm)
        {
            // Before DoStart pushes a first response, nothing is sent.
            if (ResponseHolder.CurrentResponse != null) SendResponseEvent(stm);
        }
    }
}
