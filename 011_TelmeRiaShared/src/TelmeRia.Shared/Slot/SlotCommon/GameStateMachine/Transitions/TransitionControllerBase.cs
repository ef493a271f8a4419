/*
 * Searches the root's transitions and those of every exclusive state below it for the one its
 * index matches. It then hands that transition the build method, so the action is created lazily.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions
{
    /// <summary>Gives the transition of the game state machine named by <see cref="GetTransitionIndex"/> the action it plays when it fires.</summary>
    public abstract class TransitionControllerBase : ITransitionController
    {
        internal abstract AbstractIntervalAction BuildTransitionAction();

        protected abstract TransitionIndex GetTransitionIndex();

        public void SetTransitionAction(IGameStateMachine stm)
        {
            var index = GetTransitionIndex();
            // First throws InvalidOperationException when nothing matches. When several
            // transitions match, the root's own come first, then each state's in AllStates order.
            var transition = AllTransitions(stm.Root)
                .First(t => index.Matches(t.GetType(), t.Source?.Id, t.Target?.Id));

            // Passes the method group, not a built action, so building waits until the transition
            // asks for it.
            transition.SetLazyAnimation(BuildTransitionAction);
        }

        private static IEnumerable<AbstractTransition> AllTransitions(ExclusiveState root)
        {
            return root.Transitions.Concat(root.AllStates().OfType<ExclusiveState>().SelectMany(s => s.Transitions));
        }
    }
}
