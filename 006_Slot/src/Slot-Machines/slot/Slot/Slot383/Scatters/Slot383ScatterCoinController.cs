/*
 * Drives the scatter coin nodes in the slot scene. Each coin is a child of the container with id
 * "scatters", is named "scatter_{line}_{reel}", and changes look when a state machine event is
 * posted to it. The animated path runs one action per scatter position in parallel on the frame
 * pulse, and each action posts "show". The static path posts "static" at once. Clearing posts
 * "default" to the container's child controls. The container is looked up lazily on first use, so
 * the scene must be loaded before any of these methods runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot383.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot383.Scatters;

internal class Slot383ScatterCoinController
{
    private readonly IFramePulse _framePulse;
    private readonly Lazy<ControlNode> _scattersContainer;

    public Slot383ScatterCoinController(IFramePulse framePulse, ISlotSceneProvider sceneProvider)
    {
        _framePulse = framePulse;
        _scattersContainer = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("scatters"));
    }
    
    public Task ShowScatterCoinsAsync(IDictionary<IconIndex, Slot383ReplacementModel> scatters, CancellationToken token)
    {
        var actionList = new List<AbstractIntervalAction>();
        foreach (var index in scatters)
            actionList.Add(new FuncIntervalAction(() =>
            {
                var scatterPosition = _scattersContainer.Value.FindById<ControlNode>("scatter_" +
                    index.Key.Line + "_" + index.Key.Reel);
                scatterPosition?.PostStateMachineEvent("show");
            }));

        // All show events start together through ParallelInterval, and the returned task also
        // observes the token.
        return _framePulse.StartActionAsync(new ParallelInterval(actionList), token).WithCancellation(token);
    }
    
    public void ShowStaticScatterCoins(IDictionary<IconIndex, Slot383ReplacementModel> scatters)
    {
        foreach (var index in scatters)
        {
            var scatterPosition = _scattersContainer.Value.FindById<ControlNode>("scatter_" +
                          index.Key.Line + "_" + index.Key.Reel);
            if (scatterPosition == null) continue;
            scatterPosition.PostStateMachineEvent("static");
        }
    }

    public void ClearScatterCoins()
    {
        foreach (var scatter in _scattersContainer.Value.Children.OfType<ControlNode>())
        {
            // Only nodes not already in the default state get the event, so a repeated clear posts
            // nothing to coins already reset.
            if (!scatter.IsInState("default"))
            {
                scatter.PostStateMachineEvent("default");
            }
        }
    }
}
