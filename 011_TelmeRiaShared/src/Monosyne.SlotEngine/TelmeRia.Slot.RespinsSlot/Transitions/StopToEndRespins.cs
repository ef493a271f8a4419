/*
 * Chooses between two tests. Without a condition, it passes when respins have just run out
 * (current 0, previous positive), there is no bonus and ProceedEvaluation is false. When a
 * condition is supplied, its IsSatisfied result alone decides and the response is not read.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.RespinsSlot.Transitions
{
    public class StopToEndRespins<TResponse> : ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        private readonly ICondition _orCondition;

        public StopToEndRespins(AbstractState targetState, ResponseHolder<TResponse> responseHolder, ICondition orCondition = null) : base(targetState, responseHolder)
        {
            _orCondition = orCondition;
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return _orCondition == null
                ? re.Response.ReSpinCount == 0 && PreviousResponse.ReSpinCount > 0 && !re.Response.IsBonus && !re.Response.ProceedEvaluation
                : _orCondition.IsSatisfied();
        }
    }
}
