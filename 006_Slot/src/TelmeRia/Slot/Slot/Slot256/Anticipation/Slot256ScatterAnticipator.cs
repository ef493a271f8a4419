/*
 * UI control loaded from the scatter anticipator scene resource. It shows and hides by posting
 * state-machine events to its root scene node.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Constrains;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot256.Anticipation
{
    [NotUniquePerMoment(5)]
    [SlotResource("slot/anticipators/scatter/scene.object")]
    public class Slot256ScatterAnticipator : UiControl, IReelAnticipator
    {
        private ControlNode _sceneNode;

        public Slot256ScatterAnticipator(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // Assumes the scene root is a ControlNode. InitializeComponents must run before
            // StartAnticipation or EndAnticipation, because _sceneNode is unset until then.
            _sceneNode = (ControlNode)_sceneObject;
        }

        public void StartAnticipation()
        {
            _sceneNode.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            // Posting "default" returns the node from the shown state.
            _sceneNode.PostStateMachineEvent("default");
        }
    }
}
