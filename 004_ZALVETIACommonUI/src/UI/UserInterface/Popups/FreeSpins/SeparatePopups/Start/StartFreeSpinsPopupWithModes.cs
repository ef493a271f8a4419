/*
 * Start popup that posts mode-suffixed show, idle and hide events, beside the plain versions it
 * inherits.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start
{
    [SlotResource("slot/popups/free_spins/start.object")]
    public class StartFreeSpinsPopupWithModes : StartFreeSpinsPopup
    {
        private ControlNode _node;

        public StartFreeSpinsPopupWithModes(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The cast throws if the scene root is not a ControlNode.
            _node = (ControlNode) _sceneObject;
        }

        public Task ShowAsync(int modeId, CancellationToken token)
        {
            return _node.PostStateMachineEventAsync(ConcatWithMode("show", modeId), token).WithCancellation(token);
        }

        public Task IdleAsync(int modeId, CancellationToken token)
        {
            return _node.PostStateMachineEventAsync(ConcatWithMode("idle", modeId), token).WithCancellation(token);
        }

        public Task HideAsync(int modeId, CancellationToken token)
        {
            return _node.PostStateMachineEventAsync(ConcatWithMode("hide", modeId), token).WithCancellation(token);
        }

        private string ConcatWithMode(string state, int modeId)
        {
            // For example "show" and mode 2 give "show_2"; the underscore differs from the
            // multi-state popups, which use none.
            return $"{state}_{modeId}";
        }
    }
}
