/*
 * Transition taken when reel 2 shows icon 15 and both the pending free spin count and the total
 * free spins are zero.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot83.Respin.Transitions;

internal class Slot83InitToRespinRecovery<TResponse> : ResponseTransition<TResponse>
    where TResponse : SpinResponse
{
    public Slot83InitToRespinRecovery(AbstractState targetState,
        ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
        return Slot83Utils.IsNeedRunCloning(re.Response) && re.Response.FreeSpins.Count == 0 && re.Response.TotalFreeSpins == 0;
    }
}
