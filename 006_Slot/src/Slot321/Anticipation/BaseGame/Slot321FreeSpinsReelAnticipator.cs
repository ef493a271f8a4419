/*
 * Drives the free-spins highlight for one reel: start posts "show" and end posts "default" to the
 * child "reel_{index}" of the shared highlight node, which is looked up again on every call.
 */
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot321.Anticipation
{
    internal class Slot321FreeSpinsReelAnticipator : IReelAnticipator
    {
        private readonly ControlNode _sceneObject;
        private int _reelIndex;

        public Slot321FreeSpinsReelAnticipator(ControlNode sceneObject, int reelIndex)
        {
            _sceneObject = sceneObject;
            _reelIndex = reelIndex;
        }

        public void StartAnticipation()
        {
            var node = GetAnticipatorNode();
            node.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            var node = GetAnticipatorNode();
            node.PostStateMachineEvent("default");
        }
        
        private ControlNode GetAnticipatorNode()
        {
            // For reel index 2 this yields "reel_2".
            var reelPath = string.Format("reel_{0}", _reelIndex);
            return _sceneObject.FindById<ControlNode>(reelPath);
        }
    }
}
