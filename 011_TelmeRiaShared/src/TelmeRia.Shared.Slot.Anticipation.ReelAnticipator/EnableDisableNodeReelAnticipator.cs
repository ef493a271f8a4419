/*
 * Posts "enable" to a control node's state machine when anticipation starts and "disable" when it
 * ends; what those events do is up to the node's state machine.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Anticipation.ReelAnticipator
{
    public class EnableDisableNodeReelAnticipator : IReelAnticipator
    {
        private readonly ControlNode _node;

        public EnableDisableNodeReelAnticipator(ControlNode node)
        {
            _node = node;
        }

        public void StartAnticipation()
        {
            _node.PostStateMachineEvent("enable");
        }

        public void EndAnticipation()
        {
            _node.PostStateMachineEvent("disable");
        }
    }
}
