/*
 * Wraps one strip item node and chooses what it displays through a state machine event.
 */
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot245.LockItLink
{
    public class Slot245LockItLinkPrizeItem
    {
        private readonly ControlNode _node;
        public int ItemIndex { get; }

        public Slot245LockItLinkPrizeItem(ControlNode node, int index)
        {
            _node = node;
            ItemIndex = index;
        }

        public void SetData(int jackpotId, int jackpotMultiplier)
        {
            // The event name is built from both values: id 2 with multiplier 3 posts result_2_x3.
            _node.PostStateMachineEvent($"result_{jackpotId}_x{jackpotMultiplier}");
        }
    }
}
