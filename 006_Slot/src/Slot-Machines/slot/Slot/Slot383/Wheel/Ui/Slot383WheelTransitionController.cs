/*
 * Plays a transition animation on a scene node found by the name passed in, and resolves that node
 * lazily on first use. ShowAsync posts "intro", waits for the node's "show" animation length plus
 * one extra second, returns the node to "default", and then waits one frame.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;

namespace TelmeRia.Slot.Slot.Slot383.Wheel.Ui;

public class Slot383WheelTransitionController
{
    private readonly Game _game;
    private readonly Lazy<ControlNode> _node;

    public Slot383WheelTransitionController(string nodeName, ISlotSceneProvider sceneProvider, Game game)
    {
        _game = game;
        _node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(nodeName));
    }

    public async Task ShowAsync(CancellationToken token)
    {
        var node = _node.Value;
        node.PostStateMachineEvent("intro");
        // A show animation of 1500.7 ms is truncated to 1500, giving a wait of 2500 ms.
        await GameTimer.Wait((int)node.GetAnimation("show").DurationInMilliseconds + 1000, null, token);
        Default();
        await _game.NextFrameActionPass;
    }

    public void Default()
    {
        _node.Value.PostStateMachineEvent("default");
    }
}
