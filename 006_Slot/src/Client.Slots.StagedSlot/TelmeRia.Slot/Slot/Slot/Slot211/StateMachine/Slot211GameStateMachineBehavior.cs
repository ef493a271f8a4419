/*
 * Minigame behaviour for this slot's state machine that requires the Idle and FreeSpin behaviours
 * and adds no states. It adds one transition, from the EndOfFreeSpins state to Bonus, guarded by
 * EndFreeSpinToBonus.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot211.StateMachine
{
    public class Slot211GameStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Minigame;

        public Slot211GameStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Idle;
            yield return StateMachineBehavior.FreeSpin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The factory receives the target state and passes this behaviour's ResponseHolder, so
            // the transition tests the response held here.
            builder
                .From("EndOfFreeSpins")
                .MakeTransitionTo<EndFreeSpinToBonus<TResponse>>("Bonus", t => new EndFreeSpinToBonus<TResponse>(t, ResponseHolder));
        }
    }
}
