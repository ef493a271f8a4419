/*
 * Attaches transition actions to the given generic game state machine.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions
{
    public interface ITransitionController
    {
        void SetTransitionAction(IGameStateMachine stm);
    }
}
