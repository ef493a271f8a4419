/*
 * At initialization, each transition controller it was given attaches its lazily built action to
 * its transition in the game state machine.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions
{
    /// <summary>Gives the game state machine's transitions the actions that the slot's transition controllers build.</summary>
    public class TransitionComponent : SlotComponent
    {
        private readonly IGameStateMachine _stateMachine;
        private readonly IEnumerable<ITransitionController> _transitionControllers;

        public TransitionComponent(IGameStateMachine stateMachine, IEnumerable<ITransitionController> transitionControllers)
        {
            _stateMachine = stateMachine;
            _transitionControllers = transitionControllers;
        }

        public override void Initialize()
        {
            base.Initialize();
            // A controller that throws stops the loop. The controllers after it then never set
            // their actions, since nothing here catches the exception.
            foreach (var controller in _transitionControllers)
            {
                controller.SetTransitionAction(_stateMachine);
            }
        }
    }
}
