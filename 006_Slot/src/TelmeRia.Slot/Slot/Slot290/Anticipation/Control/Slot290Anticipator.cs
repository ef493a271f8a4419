/*
 * A scene control that shows a scatter anticipation effect by posting state machine events to its
 * root node. StartAnticipation sends "show" and EndAnticipation sends "default". The node is only
 * assigned in InitializeComponents, so both methods depend on initialization having run.
 */
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Scene.Common;

namespace TelmeRia.Slot.Slot.Slot290.Anticipation.Control
{
    [NotUniquePerMoment(2)]
    [DynamicSlotResource("slot/anticipators/scatter/{0}.object")]
    public class Slot290Anticipator : Slots.Common.Screen.UiControl, IReelAnticipator
    {
        private ControlNode _sceneNode;

        public Slot290Anticipator(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The cast throws if the loaded scene object is not a ControlNode.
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
