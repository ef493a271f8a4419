/*
 * Scene control for the scatter anticipation, built like the background one but from its own
 * resource; several instances may exist at once. Starting and ending post the "show" and "default"
 * state machine events.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot332.Animations.Anticipation
{
    [NotUniquePerMoment]
    [SlotResource("slot/anticipators/scatter.object")]
    public class Slot332ScatterAnticipator : UiControl, TelmeRia.Shared.Slot.Anticipation.IReelAnticipator
    {
        private ControlNode _sceneNode;

        public Slot332ScatterAnticipator(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The cast requires a ControlNode root, and this must run before StartAnticipation or
            // EndAnticipation.
            _sceneNode = (ControlNode) _sceneObject;
        }

        public void StartAnticipation()
        {
            _sceneNode.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            _sceneNode.PostStateMachineEvent("default");
        }
    }
}
