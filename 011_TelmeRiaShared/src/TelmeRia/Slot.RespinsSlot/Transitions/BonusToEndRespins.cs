/*
 * A reposting transition that ends respins from the bonus step when the respin count drops to
 * zero, then sends a fresh spin event to the root of the machine.
 */
namespace TelmeRia.Slot.RespinsSlot.Transitions
{
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.BaseGame.GameStateMachine.Events;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
    using TelmeRia.Core.ReelNetAPI;
    using Monosyne.Fsm;

    public class BonusToEndRespins<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToEndRespins(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override void RepostEvent()
        {
            SourceState.Root.SendEvent(new SpinEvent());
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // The response must not be a scatter, the current count must be 0, and the previous
            // count above 0. For example, previous 1 and current 0 passes. A null previous gives
            // null > 0, which is false.
            return !re.Response.IsScatter && re.Response.ReSpinCount == 0 && PreviousResponse?.ReSpinCount > 0;
        }
    }

}
