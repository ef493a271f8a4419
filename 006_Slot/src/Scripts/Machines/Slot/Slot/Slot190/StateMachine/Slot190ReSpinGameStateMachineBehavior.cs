/*
 * Adds behavior to the respin game state machine. On entering the "EndOfRespins" state it sends
 * the response event only when the current response's BonusRoom is not 0. It requires the
 * ReelExpandFeatureSupport behavior. It adds no transitions of its own.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot190.StateMachine
{
    public class Slot190ReSpinGameStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.LockToCenterParticleSystemFeatureSupport;

        public Slot190ReSpinGameStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }
        
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.ReelExpandFeatureSupport;
        }

        protected override void ConfigureStates(
            IStateMachineBehaviorBuilder builder,
            ExclusiveState stm)
        {
            builder
                .OnState("EndOfRespins")
                .SubscribeOnEntered(() => SendConditionalResponseEvent(stm));
        }

        protected override void ConfigureTransitions(
            IStateMachineBehaviorBuilder builder)
        {
        }
        
        private void SendConditionalResponseEvent(ExclusiveState stm)
        {
            // BonusRoom 0 sends nothing; any other room, such as 2, sends the response event.
            if (ResponseHolder.CurrentResponse.BonusRoom != 0)
            {
                SendResponseEvent(stm);    
            }
        }
    }
}
