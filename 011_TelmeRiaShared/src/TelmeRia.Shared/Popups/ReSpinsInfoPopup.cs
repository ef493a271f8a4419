/*
 * Popup layout loaded from the resource path in its attribute; its only addition is PlayAsync,
 * which posts a named event to the scene's state machine.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Shared.Popups
{
    /// <summary>The slot's re-spins info popup: shown, idling, then hidden by its scene's state machine.</summary>
    [SlotResource("slot/popups/re_spins/info.object")]
    public class ReSpinsInfoPopup : PopupV3Layout<Unit>
    {
        public ReSpinsInfoPopup(ContainerNode node) : base(node)
        {
        }

        public Task PlayAsync(string stateMachineEvent, CancellationToken token)
        {
            // The token is given both to the state machine call and to WithCancellation on its
            // task.
            return _sceneObject.PostStateMachineEventAsync(stateMachineEvent, token).WithCancellation(token);
        }
    }
}
