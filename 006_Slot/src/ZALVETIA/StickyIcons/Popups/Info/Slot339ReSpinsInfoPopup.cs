/*
 * Drives the re-spins info popup's scene state machine by posting the show, idle and hide events.
 * Each returned task ends when the posted event's task ends, or is cancelled when the given token
 * fires.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.Info;

[SlotResource("slot/popups/re_spins/info.object")]
public class Slot339ReSpinsInfoPopup : PopupV3Layout<Unit>
{
    public Slot339ReSpinsInfoPopup(ContainerNode node) : base(node) 
    {
    }

    public Task ShowAsync(CancellationToken token)
    {
        return _sceneObject.PostStateMachineEventAsync("show", token).WithCancellation(token);
    }

    public Task IdleAsync(CancellationToken token)
    {
        return _sceneObject.PostStateMachineEventAsync("idle", token).WithCancellation(token);
    }

    public Task HideAsync(CancellationToken token)
    {
        return _sceneObject.PostStateMachineEventAsync("hide", token).WithCancellation(token);
    }
}
