/*
 * Custom game state machine behavior registered as GenericStateMachineCustom16. It requires the
 * reels behavior and sends the response event each time the "Scatter" state is entered. It adds no
 * transitions of its own.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286GameStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.GenericStateMachineCustom16;

        public Slot286GameStateMachineBehavior(ResponseHolder<TResponse> responseHolder)
            : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.GenericStateMachineReels;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // The subscription captures stm, so the event goes to the state machine passed in at
            // configuration.
            builder
                .OnState("Scatter")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
        }
    }
}
