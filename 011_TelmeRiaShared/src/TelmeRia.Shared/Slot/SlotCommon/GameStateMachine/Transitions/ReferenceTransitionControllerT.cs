using TelmeRia.Core.BaseGame.GenericStateMachine;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions
{
    /// <summary>
    /// Plays the action of the transition controller of type <typeparamref name="T"/> (resolved from the container)
    /// on a further transition (268's re-spins transition on its Stop-Jackpot and Stop-FreeSpin transitions).
    /// </summary>
    public class ReferenceTransitionController<T> : ReferenceTransitionController where T : TransitionControllerBase
    {
        public ReferenceTransitionController(T reference, TransitionIndex transitionIndex) : base(reference, transitionIndex)
        {
        }
    }
}
