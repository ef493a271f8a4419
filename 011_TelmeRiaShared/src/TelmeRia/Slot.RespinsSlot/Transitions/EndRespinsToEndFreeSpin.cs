/*
 * A response transition from the end of respins to the end of free spins, taken when no free spins
 * remain but some were awarded overall.
 */
namespace TelmeRia.Slot.RespinsSlot.Transitions
{
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.BaseGame.GameStateMachine.Events;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
    using TelmeRia.Core.ReelNetAPI;
    using Monosyne.Fsm;

    public class EndRespinsToEndFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public EndRespinsToEndFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // For example, an empty FreeSpins list with TotalFreeSpins 10 passes; with
            // TotalFreeSpins 0 it fails, and any remaining free spin fails as well.
            return re.Response.FreeSpins.Count == 0 &&
                   re.Response.TotalFreeSpins > 0;
        }
    }
}
