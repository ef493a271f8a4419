/*
 * Plays the start popup's show, idle and hide states for a given re-spins mode by appending the
 * mode id to the state name before posting it to the scene's state machine. The inherited
 * single-argument ShowAsync, IdleAsync and HideAsync are still there and still post the plain
 * names.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start
{
    /// <summary>
    /// The re-spins start popup whose show, idle and hide states are one per re-spins mode ("show_{modeId}" and so on).
    /// </summary>
    [SlotResource("slot/popups/re_spins/start.object")]
    public class StartReSpinsPopupWithModes : StartReSpinsPopup
    {
        public StartReSpinsPopupWithModes(ContainerNode node) : base(node)
        {
        }

        public Task ShowAsync(int modeId, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(ConcatWithMode("show", modeId), token).WithCancellation(token);
        }

        public Task IdleAsync(int modeId, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(ConcatWithMode("idle", modeId), token).WithCancellation(token);
        }

        public Task HideAsync(int modeId, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(ConcatWithMode("hide", modeId), token).WithCancellation(token);
        }

        private static string ConcatWithMode(string state, int modeId)
        {
            // For example, "show" with mode 2 gives "show_2", and mode -1 gives "show_-1".
            return $"{state}_{modeId}";
        }
    }
}
