using TelmeRia.Core.BaseGame.GenericStateMachine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State
{
    /// <summary>Gives the state named <see cref="StateName"/> of the game state machine the action to run when it is entered.</summary>
    public abstract class StateMachineStateControllerBase : IStateMachineStateController
    {
        protected abstract string StateName { get; }

        internal abstract AbstractIntervalAction GetStateEnterAction();

        public void SetStateEnterAction(IGameStateMachine stm)
        {
            stm.Root.FindStateById(StateName).EnterAction = GetStateEnterAction();
        }
    }
}
