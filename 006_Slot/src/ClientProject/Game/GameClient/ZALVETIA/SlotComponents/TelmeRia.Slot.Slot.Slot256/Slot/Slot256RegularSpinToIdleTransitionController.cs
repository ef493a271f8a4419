/*
 * Supplies the animation for the state machine's RegularSpin to Idle transition: the win-line
 * action that the injected factory builds for WinLineActionType.Regular. GetTransitionIndex ties
 * this controller to that transition by its RegularSpinToIdle type and the "RegularSpin" and
 * "Idle" state names.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256RegularSpinToIdleTransitionController : TransitionControllerBase
    {
        private readonly WinLineActionFactory _actionFactory;

        public Slot256RegularSpinToIdleTransitionController(WinLineActionFactory actionFactory)
        {
            _actionFactory = actionFactory;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return _actionFactory.Create(WinLineActionType.Regular);
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>(
                "RegularSpin", "Idle");
        }
    }
}
