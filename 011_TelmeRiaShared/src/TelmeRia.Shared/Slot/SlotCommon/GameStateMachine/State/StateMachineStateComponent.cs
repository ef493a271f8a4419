/*
 * At initialization, each state controller the component was given attaches its enter action to
 * the game state machine, in the order the sequence yields them.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State
{
    /// <summary>Gives the game state machine's states the enter actions that the slot's state controllers set.</summary>
    public class StateMachineStateComponent : SlotComponent
    {
        private readonly IGameStateMachine _stateMachine;
        private readonly IEnumerable<IStateMachineStateController> _stateControllers;

        public StateMachineStateComponent(IGameStateMachine stateMachine, IEnumerable<IStateMachineStateController> stateControllers)
        {
            _stateMachine = stateMachine;
            _stateControllers = stateControllers;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize. If two controllers name the same state, the later
            // assignment replaces the earlier one. With no controllers, nothing changes.
            foreach (var controller in _stateControllers)
            {
                controller.SetStateEnterAction(_stateMachine);
            }
        }
    }
}
