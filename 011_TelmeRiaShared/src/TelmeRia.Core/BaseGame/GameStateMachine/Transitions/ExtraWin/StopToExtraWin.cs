/*
 * Decides whether a stopped spin moves on to an extra win celebration. The transition fires on a
 * response event its base accepts when the parameterless extra-win condition holds and, if one is
 * given, the mode condition holds for that response and PreviousResponse. The two subclasses add
 * no logic of their own; they only name the re-spin start case and the free-spin end case.
 */
using AbstractState = Monosyne.Fsm.AbstractState;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin
{
    /// <summary>The spin earned an extra (big) win celebration, in the mode the second condition tells.</summary>
    public class StopToExtraWin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        private readonly ICondition _isExtraWin;
        private readonly ICondition<TResponse, TResponse> _modeCondition;

        public StopToExtraWin(AbstractState t, ResponseHolder<TResponse> h, ICondition isExtraWin, ICondition<TResponse, TResponse> modeCondition) : base(t, h)
        {
            _isExtraWin = isExtraWin;
            _modeCondition = modeCondition;
        }

        /// <summary>
        /// The extra-win condition is read without a null check, so it must be given. A null mode
        /// condition lets every mode through, which is what EndOfFreeSpinExtraWinTransition gets
        /// when it is built without one.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            _isExtraWin.IsSatisfied() && (_modeCondition == null || _modeCondition.IsSatisfied(re.Response, PreviousResponse));
    }

    /// <summary>Extra win celebration when re-spins begin.</summary>
    public class StopToBeginReSpinsExtraWin<TResponse> : StopToExtraWin<TResponse> where TResponse : SpinResponse
    {
        public StopToBeginReSpinsExtraWin(AbstractState t, ResponseHolder<TResponse> h, ICondition isExtraWin, ICondition<TResponse, TResponse> respinStart)
            : base(t, h, isExtraWin, respinStart) { }
    }

    /// <summary>Extra win celebration at the end of free spins.</summary>
    public class EndOfFreeSpinExtraWinTransition<TResponse> : StopToExtraWin<TResponse> where TResponse : SpinResponse
    {
        public EndOfFreeSpinExtraWinTransition(AbstractState t, ResponseHolder<TResponse> h, ICondition isExtraWin, ICondition<TResponse, TResponse> modeCondition = null)
            : base(t, h, isExtraWin, modeCondition) { }
    }
}
