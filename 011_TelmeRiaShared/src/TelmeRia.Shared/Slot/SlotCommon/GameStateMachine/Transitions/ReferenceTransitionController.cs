/*
 * Reuses another controller's action on a different transition. The reference controller builds
 * the action, while the transition is picked by the index given here.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions
{
    /// <summary>Plays another transition controller's action on a further transition (326's and 269's restored re-spins).</summary>
    public class ReferenceTransitionController : TransitionControllerBase
    {
        private readonly TransitionControllerBase _reference;
        private readonly TransitionIndex _transitionIndex;

        public ReferenceTransitionController(TransitionControllerBase reference, TransitionIndex transitionIndex)
        {
            _reference = reference;
            _transitionIndex = transitionIndex;
        }

        /// <summary>
        /// Delegates every build to the reference, so each transition gets its own action built by
        /// the same code.
        /// </summary>
        internal override AbstractIntervalAction BuildTransitionAction() => _reference.BuildTransitionAction();

        protected override TransitionIndex GetTransitionIndex() => _transitionIndex;
    }
}
