/*
 * Wraps a character scene node and drives it by posting named events to its state machine. Appear,
 * walk and leave await the event's completion under cancellation; the two stay methods post the
 * event without awaiting it and then wait a fixed timer instead. Every method uses the node cast
 * in InitializeComponents, so they need that to have run.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

[NotUniquePerMoment(1)]
[DynamicSlotResource("slot/features/character_{0}.object")]
public class Slot276CleoUiControl : UiControl
{
    private ControlNode _node;

    public Slot276CleoUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        // The scene object must be a ControlNode, or this cast throws during initialization.
        _node = (ControlNode) _sceneObject;
    }

    public Task AppearAsync(CancellationToken token) => _node.PostStateMachineEventAsync("appear", token).WithCancellation(token);
    public Task StayLeftAsync(CancellationToken token)
    {
        // Posted without awaiting, so the returned task tracks only the timer below, not the
        // animation.
        _node.PostStateMachineEvent("static_left");
        return GameTimer.Wait(10, token: token);
    }
    public Task StayRightAsync(CancellationToken token)
    {
        _node.PostStateMachineEvent("static_right");
        return GameTimer.Wait(10, token: token);
    }
    public Task WalkLeftAsync(CancellationToken token) => _node.PostStateMachineEventAsync("walk_left", token).WithCancellation(token);
    public Task WalkRightAsync(CancellationToken token) => _node.PostStateMachineEventAsync("walk_right", token).WithCancellation(token);
    public Task LeaveLeftAsync(CancellationToken token) => _node.PostStateMachineEventAsync("leave_left", token).WithCancellation(token);
    public Task LeaveRightAsync(CancellationToken token) => _node.PostStateMachineEventAsync("leave_right", token).WithCancellation(token);
}
