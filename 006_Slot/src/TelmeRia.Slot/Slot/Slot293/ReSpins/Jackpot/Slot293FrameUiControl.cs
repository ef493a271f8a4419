/*
 * Scene control for a single jackpot frame, loaded from the frames scene object and driven
 * entirely by state machine events posted to its root node.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot
{
    [SlotResource("slot/frames/scene.object")]
    [NotUniquePerMoment(3)]
    internal class Slot293FrameUiControl : UiControl
    {
        private ControlNode _root;

        public Slot293FrameUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)_sceneObject;
        }

        public void Show(int frameId, bool idle)
        {
            // For example, frameId 1 with idle false posts "show_text_1", and with idle true posts
            // "show_loop_1".
            var prefix = idle ? "show_loop_{0}" : "show_text_{0}";
            _root.PostStateMachineEvent(string.Format(prefix, frameId));
        }

        public void Hide()
        {
            // The "empty" state hides the frame whichever show state it was in.
            _root.PostStateMachineEvent("empty");
        }
    }
}
