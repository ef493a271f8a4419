/*
 * Shows and hides the character message panel found lazily by id in the slot scene, choosing the
 * event per free-spin mode read from the current spin response at call time. Show and hide post
 * synchronously and return completed tasks, while Default resets the panel with an event that does
 * not depend on the mode.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;

public class Slot276CharacterMessageViewController : ISlot276CharacterMessageViewController
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    private readonly Lazy<ControlNode> _characterMessagePanel;

    public Slot276CharacterMessageViewController(ISlotSceneProvider sceneProvider, IResponseProvider<SpinResponse> responseProvider)
    {
        _responseProvider = responseProvider;
        _characterMessagePanel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("feature_info"));
    }

    public Task ShowMessage(CancellationToken token)
    {
        // The event name joins the action and the mode id with an underscore, so mode 3 posts
        // show_3 here and hide_3 from HideMessage.
        _characterMessagePanel.Value.PostStateMachineEvent($"{"show"}_{_responseProvider.Current.freeSpinModeId}");
        return Task.CompletedTask;
    }

    public Task HideMessage(CancellationToken token)
    {
        _characterMessagePanel.Value.PostStateMachineEvent($"{"hide"}_{_responseProvider.Current.freeSpinModeId}");
        return Task.CompletedTask;
    }

    public void Default()
    {
        _characterMessagePanel.Value.PostStateMachineEvent("default");
    }
}
