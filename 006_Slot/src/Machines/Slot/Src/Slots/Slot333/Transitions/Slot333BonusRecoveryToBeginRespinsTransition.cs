/*
 * A state-machine transition that fires on a response with remaining respins and no previous
 * response. When it fires, it reposts a SpinEvent to the root state so a spin proceeds in the
 * target state.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot333.Transitions
{
    public class Slot333BonusRecoveryToBeginRespinsTransition<TResponse> : 
        RepostResponseTransition<TResponse> 
        where TResponse : SpinResponse
    {
        public Slot333BonusRecoveryToBeginRespinsTransition(
            AbstractState targetState,
            ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder)
        {
        }

        protected override void RepostEvent() => ((BaseState)(object)this.SourceState.Root).SendEvent((Monosyne.Events.Event)new SpinEvent());

        /// <summary>
        /// Both parts must hold: ReSpinCount above zero, and a null previous response.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response.ReSpinCount > 0 && this.PreviousResponse == null;
    }
}
