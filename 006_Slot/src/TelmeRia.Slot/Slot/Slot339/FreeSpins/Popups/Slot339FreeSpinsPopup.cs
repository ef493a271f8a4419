/*
 * The free-spin re-trigger popup object. The show and hide methods post the given state-machine
 * event to the popup's scene object and await it, stopping early if the token is cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot339.FreeSpins.Popups
{
    /// <summary>
    /// Sets the scene resource this popup class is loaded from.
    /// </summary>
    [SlotResource("slot/popups/free_spins/re_trigger.object")]
    internal class Slot339FreeSpinsPopup : TriggerFreeSpinsPopupBase
    {
        public Slot339FreeSpinsPopup(ContainerNode node) : base(node)
        {

        }

        public Task ShowAsync(CancellationToken token, string state = "show")
        {
            // The state name can be replaced, so callers can play a variant animation such as one
            // chosen by win size.
            return _sceneObject.PostStateMachineEventAsync(state, token)
                .WithCancellation(token);
        }

        public Task HideAsync(CancellationToken token, string state = "hide")
        {
            return _sceneObject.PostStateMachineEventAsync(state, token)
                .WithCancellation(token);
        }
    }
}
