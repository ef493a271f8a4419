/*
 * Supplies the animation for the Stop to FreeSpin transition: the win-line action that the
 * injected factory builds for WinLineActionType.FreeSpin. GetTransitionIndex ties this controller
 * to that transition by its StopToFreeSpin type and the "Stop" and "FreeSpin" state names.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256StopToFreeSpinTransitionController : TransitionControllerBase
    {
        private readonly WinLineActionFactory _actionFactory;

        public Slot256StopToFreeSpinTransitionController(WinLineActionFactory actionFactory)
        {
            _actionFactory = actionFactory;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return _actionFactory.Create(WinLineActionType.FreeSpin);
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>(
                "Stop", "FreeSpin");
        }
    }
}
