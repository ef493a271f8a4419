/*
 * Init-to-scatter transition that fires only for a response that is a scatter and not a bonus;
 * Slot223StateMachineBehavior puts it in place of the InitToScatter transition.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot223.StateMachine
{
    public class Slot223InitToScatter<TResponse> : InitToScatter<TResponse> where TResponse : SpinResponse
    {
        public Slot223InitToScatter(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.IsScatter && !re.Response.IsBonus;
        }
    }
}
