/*
 * Controls the loot lift message bar through a single state-machine node found by id. Void methods
 * send one message state each without waiting. OutroAsync reads the current state and posts the
 * matching outro as an awaitable task.
 */
using Monosyne.Scene.V3;
using System.Threading.Tasks;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    /// <summary>
    /// Loads the message bar scene object; _messageBoardStates must be found by
    /// InitializeComponents before any method here is called.
    /// </summary>
    [SceneResource("LootLift/LootLiftMessageBar/messageBar.object", AsyncStates.Immediate)]
    public class LootLiftMessageBarUiControl : UiControl
    {
        /// <summary>
        /// Each message state has an outro event whose name is that state's name plus "Outro".
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string PickLuggage = "pickLuggage";
            public const string NextLevel = "nextLevel";
            public const string SafeFloor = "safeFloor";
            public const string FinalFloor = "finalFloor";
            public const string Guaranteed = "guaranteed";
            public const string PickLuggageOutro = "pickLuggageOutro";
            public const string SafeFloorOutro = "safeFloorOutro";
            public const string FinalFloorOutro = "finalFloorOutro";
            public const string GuaranteedOutro = "guaranteedOutro";
        }

        public LootLiftMessageBarUiControl(AbstractNode node) : base(node)
        {

        }

        /// <summary>
        /// Checks PickLuggage, then Guaranteed, then SafeFloor, and posts the matching outro. Any
        /// other current state, FinalFloor included, returns a completed task. FinalFloorOutro is
        /// reachable only through MessageBoardStates_FinalFloorOutro.
        /// </summary>
        public Task OutroAsync()
        {
            if (_messageBoardStates.IsInState(States.PickLuggage))
            {
                return _messageBoardStates.PostStateMachineEventAsync(States.PickLuggageOutro);
            }

            if (_messageBoardStates.IsInState(States.Guaranteed))
            {
                return _messageBoardStates.PostStateMachineEventAsync(States.GuaranteedOutro);
            }

            if (_messageBoardStates.IsInState(States.SafeFloor))
            {
                return _messageBoardStates.PostStateMachineEventAsync(States.SafeFloorOutro);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Each method below sends its event and returns without waiting for the transition.
        /// </summary>
        public void MessageBoardStates_Empty()
        {
            _messageBoardStates.StateMachine.SendEvent(States.Empty);
        }

        public void MessageBoardStates_PickLuggage()
        {
            _messageBoardStates.StateMachine.SendEvent(States.PickLuggage);
        }

        public void MessageBoardStates_NextLevel()
        {
            _messageBoardStates.StateMachine.SendEvent(States.NextLevel);
        }

        public void MessageBoardStates_SafeFloor()
        {
            _messageBoardStates.StateMachine.SendEvent(States.SafeFloor);
        }

        public void MessageBoardStates_FinalFloor()
        {
            _messageBoardStates.StateMachine.SendEvent(States.FinalFloor);
        }

        public void MessageBoardStates_Guaranteed()
        {
            _messageBoardStates.StateMachine.SendEvent(States.Guaranteed);
        }

        public void MessageBoardStates_PickLuggageOutro()
        {
            _messageBoardStates.StateMachine.SendEvent(States.PickLuggageOutro);
        }

        public void MessageBoardStates_SafeFloorOutro()
        {
            _messageBoardStates.StateMachine.SendEvent(States.SafeFloorOutro);
        }

        public void MessageBoardStates_FinalFloorOutro()
        {
            _messageBoardStates.StateMachine.SendEvent(States.FinalFloorOutro);
        }

        public void MessageBoardStates_GuaranteedOutro()
        {
            _messageBoardStates.StateMachine.SendEvent(States.GuaranteedOutro);
        }

        /// <summary>
        /// Finds the state node before calling the base, so it is assigned by the time base
        /// initialization completes.
        /// </summary>
        protected override void InitializeComponents()
        {
            _messageBoardStates = _sceneObject.FindById<ControlNode>("messageBoardStates");
            base.InitializeComponents();
        }

        protected ControlNode _messageBoardStates;
    }
}
