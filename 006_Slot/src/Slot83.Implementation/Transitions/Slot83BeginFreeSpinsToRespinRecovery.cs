/*
 * Transition taken when reel 2 shows icon 15 and free spins are pending. It then reposts a
 * SpinEvent to the source state.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot83.Respin.Transitions;

public class Slot83BeginFreeSpinsToRespinRecovery<TResponse> : RepostResponseTransition<TResponse>
    where TResponse : SpinResponse
{
    public Slot83BeginFreeSpinsToRespinRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
        : base(targetState, responseHolder)
    {
    }

    protected override void RepostEvent()
    {
        // Sends a fresh SpinEvent to the state being left.
        SourceState.SendEvent(new SpinEvent());
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
        return Slot83Utils.IsNeedRunCloning(re.Response) && re.Response.FreeSpins.Count > 0;
    }
}
