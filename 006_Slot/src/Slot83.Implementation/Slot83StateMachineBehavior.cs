/*
 * Adds to the default slot state machine, which it declares as required. It adds a RespinRecovery
 * response state and its transitions. The state is entered from InitGame, FreeSpinRecovery or
 * BeginFreeSpins when reel 2 of the response holds icon 15. From there it moves on by the
 * response's free spin count.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot83.Respin.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using BaseGame = TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot83
{
    public class Slot83StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override BaseGame.GenericStateMachine.StateMachineBehavior BehaviorType => BaseGame.GenericStateMachine.StateMachineBehavior.Slot83;

        public Slot83StateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        protected override IEnumerable<BaseGame.GenericStateMachine.StateMachineBehavior> GetRequiredBehavior()
        {
            yield return BaseGame.GenericStateMachine.StateMachineBehavior.DefaultSlot;
        }

        protected override void ConfigureStates(BaseGame.GenericStateMachine.IStateMachineBehaviorBuilder builder, Monosyne.Fsm.ExclusiveState stm)
        {
            builder.AddResponseState(Slot83StateMachineStates.RespinRecovery);
        }

        protected override void ConfigureTransitions(BaseGame.GenericStateMachine.IStateMachineBehaviorBuilder builder)
        {
            // The exit tests are count 1 to EndOfFreeSpins, count 0 to Idle and more than 1 to
            // FreeSpin, so no count can satisfy two of them.
            builder.From("RespinRecovery")
                .MakeTransitionTo<Slot83RespinRecoveryToEndFreeSpins<TResponse>>("EndOfFreeSpins", t => new(t, ResponseHolder))
                .MakeTransitionTo<Slot83RespinToIdle<TResponse>>("Idle", t => new(t, ResponseHolder))
                .MakeTransitionTo<Slot83RespinToFreeSpins<TResponse>>("FreeSpin", t => new(t, ResponseHolder))
                ;

            // Taken when free spins are pending or some were already awarded.
            builder.From("FreeSpinRecovery")
                .MakeTransitionTo<Slot83FreespinRecoveryToRespinRecovery<TResponse>>("RespinRecovery", t => new(t, ResponseHolder));

            builder.From("BeginFreeSpins")
                .MakeTransitionTo<Slot83BeginFreeSpinsToRespinRecovery<TResponse>>("RespinRecovery", t => new (t, ResponseHolder));

            // Taken only when there are no free spins at all, which is the complement of the free
            // spin recovery test.
            builder.From("InitGame")
                .MakeTransitionTo<Slot83InitToRespinRecovery<TResponse>>("RespinRecovery", t => new(t, ResponseHolder));
        }
    }
}
