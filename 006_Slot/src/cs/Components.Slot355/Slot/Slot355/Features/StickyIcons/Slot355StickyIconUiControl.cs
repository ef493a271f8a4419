/*
 * Sticky wild UI control whose look is driven through the root control node's state machine.
 * SetState posts a state event, and SetStateAsync posts it and awaits it with the token. The root
 * is cast in InitializeComponents, so both calls need the control to be initialized first.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
namespace TelmeRia.Slot.Slot.Slot355.Features.StickyIcons
{
    [NotUniquePerMoment(25)]
    [DynamicSlotResource("slot/sticky_icons/sticky_wild.object")]
    public class Slot355StickyIconUiControl : UiControl
    {
        private ControlNode _root;

        public Slot355StickyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)_sceneObject;
        }

        public void SetState(string state)
        {
            _root.PostStateMachineEvent(state);
        }

        public Task SetStateAsync(string state, CancellationToken token)
        {
            return _root.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }
    }
}
