/*
 * UI control for a re-spin sticky icon scene object that holds several state machine nodes, one
 * per color and size. Setup or Update picks the active node by building its id from color, width
 * and height. Trigger, win and state calls are then posted to that node, so one of the two must
 * run before any of the others.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Icon
{
    [NotUniquePerMoment(53)]
    [DynamicSlotResource("slot/icons_rs/rs_icons_{0}_{1}.object")]
    public class Slot290ReSpinsStickyIconUiControl : UiControl
    {
        private ControlNode _currentStateMachineNode;

        public ControlNode Node => _currentStateMachineNode;

        public Slot290ReSpinsStickyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        public void Setup(string color, int height, int width)
        {
            UpdateStateMachineNode(color, height, width);
        }

        /// <summary>
        /// Unlike Setup, this also puts the newly selected node into the idle_1 state.
        /// </summary>
        public void Update(string color, int height, int width)
        {
            UpdateStateMachineNode(color, height, width);
            SetStateForInnerStateMachine("idle_1");
        }

        /// <summary>
        /// Posts rs_trigger to the active node and returns the resulting task wrapped with the
        /// token.
        /// </summary>
        public Task TriggerAsync(CancellationToken token)
        {
            return _currentStateMachineNode.PostStateMachineEventAsync("rs_trigger", token).WithCancellation(token);
        }

        public void SetStateForInnerStateMachine(string state)
        {
            _currentStateMachineNode.PostStateMachineEvent(state);
        }

        /// <summary>
        /// Posts win to the active node and returns the resulting task wrapped with the token.
        /// </summary>
        public Task WinAsync(CancellationToken token)
        {
            return _currentStateMachineNode.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        private void UpdateStateMachineNode(string color, int height, int width)
        {
            // The node id uses width before height, although the parameters arrive as height then
            // width. For example, color gold with height 3 and width 1 gives rs_icons_gold_1_3.
            _currentStateMachineNode = _sceneObject.FindById<ControlNode>($"rs_icons_{color}_{width}_{height}");
        }
    }
}
