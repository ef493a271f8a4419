/*
 * Wraps the flying chip's scene object and switches it between show, hide and win states through
 * state machine events on its root node. The async variants return the task from the event call,
 * which lets MoveToFooterAsync wait for the win animation before hiding the control.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot326.Sticky
{
    [SlotResourceAttribute("slot/sticky_icons/fly.object")]
    public class Slot326FlyUiControl : UiControl
    {
        private ControlNode _root;
        public Slot326FlyUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)_sceneObject;
        }

        public void Show()
        {
            _root.PostStateMachineEvent("show");
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("show", token);
        }

        public void Hide()
        {
            _root.PostStateMachineEvent("hide");
        }

        public Task ShowWinAsync(CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("win", token);
        }
    }
}
