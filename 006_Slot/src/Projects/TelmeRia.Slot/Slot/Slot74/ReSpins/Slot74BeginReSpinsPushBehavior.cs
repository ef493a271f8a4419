/*
 * Configures the begin-respins behavior of the game state machine for a spin response type. It
 * needs the BaseMain and RoundEnd behaviors to be present. It sends the response event when the
 * BeginRespins state is entered. It also replaces the conditional response transition from
 * ExtraWin to Idle with an EndRespinsToIdle transition that uses this behavior's response holder.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot74.ReSpins
{
    public class Slot74BeginReSpinsPushBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.BeginReSpins;

        public Slot74BeginReSpinsPushBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.BaseMain;
            yield return StateMachineBehavior.RoundEnd;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Every entry into BeginRespins sends the current response event through the given
            // state machine.
            builder.OnState("BeginRespins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The conditional response transition to Idle is removed before the EndRespinsToIdle
            // one is built, and the new transition takes its action from the EndOfRespins state.
            builder.From("ExtraWin")
                .RemoveTransitionTo<ConditionalResponseTransition<TResponse>>("Idle")
                .BuildTransitionTo<EndRespinsToIdle<TResponse>>("Idle", t => new EndRespinsToIdle<TResponse>(t, ResponseHolder))
                .TakeActionFromState("EndOfRespins");
        }
    }
}
