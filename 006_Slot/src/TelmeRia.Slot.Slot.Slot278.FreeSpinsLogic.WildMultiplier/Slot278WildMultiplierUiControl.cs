/*
 * Multiplier panel view whose root node's state machine has one state per multiplier value.
 * SetMultiplierAsync posts that state only when the node is not already in it.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    [SlotResource("slot/freeSpins/multiplier_panel.object"), NotUniquePerMoment(3)]
    public class Slot278WildMultiplierUiControl : UiControl
    {
        private ControlNode _sceneNode;

        public Slot278WildMultiplierUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The scene object must be a ControlNode, or the cast throws during initialization.
            _sceneNode = (ControlNode) _sceneObject;
        }

        public Task SetMultiplierAsync(int multiplier, CancellationToken token)
        {
            var state = $"x{multiplier}";
            // The state name is "x" followed by the value, so 3 gives "x3". If the node is already
            // in that state, a completed task is returned and nothing is posted.
            return _sceneNode.IsInState(state)
                ? Task.CompletedTask
                : _sceneNode.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }
    }
}
