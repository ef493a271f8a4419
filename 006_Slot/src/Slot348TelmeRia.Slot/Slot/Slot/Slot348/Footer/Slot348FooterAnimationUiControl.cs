/*
 * UI control for the footer win animation, loaded from the resource named in its attribute; its
 * one action posts "show" to the scene object's state machine.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Helpers;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot348.Footer
{
    [SlotResource("slot/stickyicon/winAnim.object")]
    public class Slot348FooterAnimationUiControl : UiControl
    {
        private ControlNode _controlNode;

        public Slot348FooterAnimationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // Must run before ShowAsync uses this field; the cast throws if the scene object is
            // not a ControlNode.
            _controlNode = (ControlNode)_sceneObject;
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _controlNode.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }
    }
}
