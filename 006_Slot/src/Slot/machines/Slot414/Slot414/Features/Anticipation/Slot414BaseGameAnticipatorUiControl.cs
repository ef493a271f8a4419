using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils.Machines;
using XLog;

namespace TelmeRia.Slot.Slot.Slot414.Features.Anticipation
{
    /// <summary>
    /// Base-game reel anticipator visual loaded from its slot resource. It shows or hides itself by
    /// posting "show" or "default" to the scene node's state machine.
    /// </summary>
    [DynamicSlotResource("slot/anticipators/bg_anticipator.object")]
    [NotUniquePerMoment]
    public class Slot414BaseGameAnticipatorUiControl : UiControl, IReelAnticipator
    {
        private ControlNode _sceneNode;

        public Slot414BaseGameAnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The cast throws if the loaded scene object is not a ControlNode; StartAnticipation
            // and EndAnticipation depend on this field being set here.
            _sceneNode = (ControlNode)_sceneObject;
        }

        public void StartAnticipation()
        {
            // "show" and "default" match the active and inactive state names the switcher config
            // uses.
            _sceneNode.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            _sceneNode.PostStateMachineEvent("default");
        }
    }
}
