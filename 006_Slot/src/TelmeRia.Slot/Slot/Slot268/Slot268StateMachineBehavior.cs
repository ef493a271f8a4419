/*
 * Adds 268's behaviour on top of the Scatter behaviour it requires. Entering the Scatter state
 * sends the current response back into the state machine as a ResponseEvent. No transitions are
 * added.
 */
using System.Collections.Generic;
using Monosyne.Fsm;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>268's own state machine: the scatter state goes on with the response once its scatter game is played (as 261's).</summary>
    public class Slot268StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot268;

        public Slot268StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Scatter;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // The response is read from the holder when Scatter is entered, not when states are
            // configured. The event therefore carries whatever response is current at entry.
            builder.OnState("Scatter").SubscribeOnEntered(() => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
        }
    }
}
