/*
 * Switches the "respin_reels" scene node between state-machine states. It posts "show", either
 * awaited or not, "static" for Restore and "default" for Hide. The node is looked up on the first
 * call, so the scene only needs to be ready by then.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    public class Slot278RespinReelsController
    {
        private readonly System.Lazy<ControlNode> _reels;

        public Slot278RespinReelsController(ISlotSceneProvider slotSceneProvider)
        {
            _reels = new System.Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>("respin_reels"));
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _reels.Value.PostStateMachineEventAsync("show", token);
        }

        public void Show()
        {
            _reels.Value.PostStateMachineEvent("show");
        }

        public void Restore()
        {
            _reels.Value.PostStateMachineEvent("static");
        }

        public void Hide()
        {
            _reels.Value.PostStateMachineEvent("default");
        }
    }
}
