/*
 * A state-machine transition that fires when the spin response is flagged as a bonus but not as a
 * scatter.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot333.Transitions
{
    public class Slot333StopToBonusTransition<TResponse> : 
        ResponseTransition<TResponse> 
        where TResponse : SpinResponse
    {
        public Slot333StopToBonusTransition(
            AbstractState targetState, 
            ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder)
        {
        }

        /// <summary>
        /// A response with both flags set is rejected here.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) => re.Response.IsBonus && !re.Response.IsScatter;
    }
}
