/*
 * A UI control loaded from the game's anticipator scene object that also acts as a reel
 * anticipator. It drives a scene node's state machine: StartAnticipation posts "show" and
 * EndAnticipation posts "default" to the node found during component initialization.
 */
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot336.Features.Anticipation
{
    [NotUniquePerMoment(5)]
    [SlotResource("game336/slot/anticipators/scene.object")]
    public class Slot336AnticipatorUiControl :
        UiControl, IReelAnticipator
    {
        private ControlNode _sceneNode;

        public Slot336AnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // Start and End rely on this lookup, so they must not be called before
            // InitializeComponents.
            _sceneNode = _sceneObject.FindById<ControlNode>("anticipator_bg_0_1");
        }

        public void StartAnticipation()
        {
            _sceneNode.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            _sceneNode.PostStateMachineEvent("default");
        }

        protected override void Dispose(bool disposing)
        {
            // The null-conditional covers a control disposed before initialization found the node.
            _sceneNode?.Dispose();

            base.Dispose(disposing);
        }
    }
}
