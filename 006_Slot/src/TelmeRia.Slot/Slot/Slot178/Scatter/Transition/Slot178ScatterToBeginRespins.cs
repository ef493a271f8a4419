using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot178.Scatter.Transition
{
    /// <summary>
    /// From the scatter to the beginning of the re-spins: the player's choice in the scatter game gave re-spins
    /// (the scatter's response got its re-spin count once the choice was made).
    /// </summary>
    public class Slot178ScatterToBeginRespins<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public Slot178ScatterToBeginRespins(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder) { }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.IsScatter && re.Response.ReSpinCount > 0;
        }
    }
}
