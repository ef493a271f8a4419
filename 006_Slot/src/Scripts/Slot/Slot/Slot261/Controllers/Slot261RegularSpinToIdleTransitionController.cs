/*
 * Supplies the animation for the RegularSpin to Idle transition of type RegularSpinToIdle. It asks
 * the win-line factory for either the autospin or the regular-spin win-line action. The choice
 * depends on whether autospins are active when the transition action is built.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using Monosyne.Actions.Interval;
using GenericStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine;

namespace TelmeRia.Slot.Slot.Slot261.Controllers
{
    public class Slot261RegularSpinToIdleTransitionController : TransitionControllerBase
    {
        private readonly WinLineActionFactory _winLineFactory;
        private readonly ISlotStateProvider _stateProvider;

        public Slot261RegularSpinToIdleTransitionController(WinLineActionFactory winLineFactory, ISlotStateProvider stateProvider)
        {
            _winLineFactory = winLineFactory;
            _stateProvider = stateProvider;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // Decided once per build. For example, with IsAutospins true the factory is asked for
            // Autospin, and toggling autospins while the animation plays does not switch it.
            return _winLineFactory.Create(_stateProvider.IsAutospins ? WinLineActionType.Autospin : WinLineActionType.RegularSpin);
        }

        protected override GenericStateMachine.TransitionIndex GetTransitionIndex()
        {
            // Binds this controller to the transition between the states named "RegularSpin" and
            // "Idle".
            return GenericStateMachine.TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle");
        }
    }
}
