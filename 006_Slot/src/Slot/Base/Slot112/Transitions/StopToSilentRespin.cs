/*
 * Transition from Stop into silent respin, taken only when the response carried by the response
 * event passes the silent-respin test.
 */
namespace TelmeRia.Slot.Slot.Slot112.Transitions
{
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.BaseGame.GameStateMachine.Events;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
    using TelmeRia.Core.ReelNetAPI;
    using Monosyne.Fsm;

    internal class StopToSilentRespin<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public StopToSilentRespin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return IsSilentRespin(re.Response);
        }

        private static bool IsSilentRespin(TResponse response)
        {
            // All three must hold. For example, ReSpinCount 0, IsBonus false and ProceedEvaluation
            // true passes; ReSpinCount 1, a bonus response, or ProceedEvaluation false fails.
            return response.ReSpinCount == 0 && response.IsBonus == false && response.ProceedEvaluation == true;
        }
    }
}
