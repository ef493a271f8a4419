/*
 * For the transition from Stop to Respins, plays the standard win-line action taken from the
 * injected factory.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot268.TransitionControllers
{
    public class Slot268ReSpinsTransitionController : TransitionControllerBase
    {
        private readonly WinLineActionFactory _actionFactory;

        public Slot268ReSpinsTransitionController(WinLineActionFactory actionFactory)
        {
            _actionFactory = actionFactory;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // The factory is asked for a new Standard action each time the transition is built.
            return _actionFactory.Create(WinLineActionType.Standard);
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins");
        }
    }
}
