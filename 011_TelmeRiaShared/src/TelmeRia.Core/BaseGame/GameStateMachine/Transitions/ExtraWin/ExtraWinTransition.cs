using AbstractState = Monosyne.Fsm.AbstractState;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin
{
    /// <summary>To the extra (big) win celebration: the win is an extra win and the response is of the mode ResponseCondition takes.</summary>
    public abstract class ExtraWinTransition<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        private readonly ICondition _extraWinCondition;

        protected ExtraWinTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder, ICondition extraWinCondition)
            : base(targetState, responseHolder)
        {
            _extraWinCondition = extraWinCondition;
        }

        protected abstract bool ResponseCondition(TResponse response);

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            (_extraWinCondition == null || _extraWinCondition.IsSatisfied()) && ResponseCondition(re.Response);
    }
}
