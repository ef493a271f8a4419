/*
 * An extra-win transition from the end of respins whose response check is delegated to an injected
 * respin condition. The extra-win condition goes to the base class, and the respin condition
 * judges the current response together with the previous one.
 */
namespace TelmeRia.Slot.RespinsSlot.Transitions
{
    using TelmeRia.Core.BaseGame.GameStateMachine;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using Monosyne.Fsm;

    public class EndRespinsToExtraWinTransition<TResponse> : ExtraWinTransition<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// Receives both the current and previous responses, so it can compare respin counts across
        /// spins.
        /// </summary>
        private readonly IResponseCondition<TResponse> _respinsCondition;

        public EndRespinsToExtraWinTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder, ICondition extraWinCondition, IResponseCondition<TResponse> respinsCondition) : base(targetState, responseHolder, extraWinCondition)
        {
            _respinsCondition = respinsCondition;
        }

        protected override bool ResponseCondition(TResponse response)
        {
            return _respinsCondition.IsSatisfied(response, PreviousResponse);
        }
    }
}
