/*
 * Guards the transition from Scatter into SilentRespin, passing any spin response whose
 * ProceedEvaluation flag is true.
 */
namespace TelmeRia.Slot.Slot.Slot112.Transitions;

using Core.ReelNetAPI;
using Core.BaseGame.GameStateMachine.Events;
using Core.BaseGame.GameStateMachine;
using Core.BaseGame.GameStateMachine.Transitions.Infra;
using Monosyne.Fsm;

/// <summary>
/// Transitions from the Scatter state to the SilentRespin state. 
/// </summary>
internal class ScatterToSilentRespin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
{
    public ScatterToSilentRespin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) 
        : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
         // Unlike InitToSilentRespin, no progressive mini game check is made here; the flag alone
         // decides.
         return re.Response.ProceedEvaluation;
    }
}
