/*
 * Scene control for the walking anticipator, loaded from its slot resource and usable as a movable
 * icon whose node is itself. Its two Show methods post state machine events that switch the
 * anticipator between its free spin and super free spin looks.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame.StickyIcon
{
    [SlotResource("slot/stickyicons/anticipator.object")]
    [NotUniquePerMoment(1)]
    public class Slot379StickyAnticipatorUiControl : UiControl, IMovableIcon
    {
        private ControlNode _sceneNode;
        private const string SuperFreeSpinState = "show_yellow";
        private const string FreeSpinState = "show_green";
        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }
        
        public Slot379StickyAnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The Show methods use this cached node, so they fail if called before initialization
            // or if the scene object is not a ControlNode.
            _sceneNode = _sceneObject as ControlNode;
        }

        public void ShowFreeSpinModeState()
        {
            _sceneNode.PostStateMachineEvent(FreeSpinState);
        }

        public void ShowSuperFreeSpinModeState()
        {
            _sceneNode.PostStateMachineEvent(SuperFreeSpinState);
        }
    }
}
