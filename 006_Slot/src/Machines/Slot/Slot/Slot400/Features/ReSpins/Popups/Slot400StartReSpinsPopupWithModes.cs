/*
 * Start-re-spins popup view, loaded from the "slot/popups/re_spins/start.object" resource. Its
 * show, idle and hide steps are state-machine events whose names are built from the phase, the
 * re-spin mode id and a free-spin suffix. Each method posts its event to the popup's root node and
 * returns a task that ends on completion or on cancellation of the token.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Popups
{
    [SlotResource("slot/popups/re_spins/start.object")]
    public class Slot400StartReSpinsPopupWithModes : StartReSpinsPopup
    {
        private ControlNode _node;
        
        public Slot400StartReSpinsPopupWithModes(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // _node is assigned only here, so the show, idle and hide methods depend on
            // InitializeComponents having run, and on the scene object being a ControlNode.
            _node = (ControlNode)_sceneObject;
        }

        public Task ShowAsync(int modeId, bool isFreeSpin, CancellationToken token)
        {
            return _node.PostStateMachineEventAsync(ConcatWithMode("show", modeId, isFreeSpin), token)
                .WithCancellation(token);
        }

        public Task IdleAsync(int modeId, bool isFreeSpin, CancellationToken token)
        {
            return _node.PostStateMachineEventAsync(ConcatWithMode("idle", modeId, isFreeSpin), token)
                .WithCancellation(token);
        }

        public Task HideAsync(int modeId, bool isFreeSpin, CancellationToken token)
        {
            return _node.PostStateMachineEventAsync(ConcatWithMode("hide", modeId, isFreeSpin), token)
                .WithCancellation(token);
        }

        private string ConcatWithMode(string state, int modeId, bool isFreeSpin)
        {
            // For example, ("show", 2, false) gives "show_2", and ("hide", 3, true) gives
            // "hide_3_fs".
            if (!isFreeSpin)
                return $"{state}_{modeId}";

            return $"{state}_{modeId}_fs";
        }
    }
}
