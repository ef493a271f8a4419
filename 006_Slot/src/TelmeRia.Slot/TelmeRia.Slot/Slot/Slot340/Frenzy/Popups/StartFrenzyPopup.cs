/*
 * Popup layout for the frenzy start screen, loaded from the scene resource named in its attribute.
 * It finds the start button when its components are built and forwards the button's clicks as
 * StartButtonPressed. It exposes its show, idle, hide and default states as state-machine events
 * on its scene object, and three of them can be awaited with cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Facebook.Common;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Popups;

[SlotResource("slot/popups/frenzy/start.object")]
internal class StartFrenzyPopup : PopupV3Layout<Unit>
{
    public event Action? StartButtonPressed;

    private ButtonNode? _startButton;

    public StartFrenzyPopup(ContainerNode node) : base(node)
    {
    }

    protected override void InitializeComponents()
    {
        // This can be null when the scene has no node with this id. Subscribing and unsubscribing
        // both check for that.
        _startButton = _sceneObject.FindById<ButtonNode>("start_button");
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        if (_startButton != null)
        {
            _startButton.Clicked += OnStartButtonPressed;
        }
    }

    private void OnStartButtonPressed()
    {
        StartButtonPressed?.Invoke();
    }

    /// <summary>
    /// Each awaitable method posts its state name, which defaults to show, idle or hide. The
    /// returned task also ends when the token is cancelled.
    /// </summary>
    public Task ShowAsync(CancellationToken token, string state = "show") =>
        _sceneObject.PostStateMachineEventAsync(state, token)
            .WithCancellation(token);
 
    public Task IdleAsync(CancellationToken token, string state = "idle") =>
        _sceneObject.PostStateMachineEventAsync(state, token)
            .WithCancellation(token);

    public Task HideAsync(CancellationToken token, string state = "hide") =>
        _sceneObject.PostStateMachineEventAsync(state, token)
            .WithCancellation(token);

    /// <summary>
    /// Unlike the three awaitable methods, this posts "default" without returning a task to wait
    /// on.
    /// </summary>
    public void Default() =>
        _sceneObject.PostStateMachineEvent("default");

    /// <summary>
    /// Detaches the click handler before the base disposal runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (_startButton != null) 
        {
            _startButton.Clicked -= OnStartButtonPressed;
         
        }

        base.Dispose(disposing);
    }
}
