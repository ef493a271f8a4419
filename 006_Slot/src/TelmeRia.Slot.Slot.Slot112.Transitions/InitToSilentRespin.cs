/*
 * Guards the transition from the InitGame state into SilentRespin. It lets a spin response through
 * only when the response asks for evaluation to proceed and holds no progressive mini game.
 */
namespace TelmeRia.Slot.Slot.Slot112.Transitions;

using Core.ReelNetAPI;
using Core.BaseGame.GameStateMachine.Events;
using Core.BaseGame.GameStateMachine;
using Core.BaseGame.GameStateMachine.Transitions.Infra;
using Monosyne.Fsm;

internal class InitToSilentRespin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
{
    public InitToSilentRespin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder)
    {
    }

    protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
    {
        // Both conditions must hold: a response with ProceedEvaluation true that Slot112Helper
        // finds has a progressive mini game does not take this path.
        return re.Response.ProceedEvaluation && !Slot112Helper.IsResponseContainsProgressiveMiniGame(re.Response);
    }
}
