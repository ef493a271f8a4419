/*
 * A UI control wrapping one hunter character's scene object, exposing each animation as a method
 * that posts a named event to the object's state machine and returns a task tied to the caller's
 * token. The node is taken from the scene object during InitializeComponents, so the methods rely
 * on that call having run.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Hunter;

/// <summary>
/// The wolf man control declares the same resource path pattern.
/// </summary>
[DynamicSlotResource("slot/features/character_{0}.object")]
public class Slot276HunterUiControl : UiControl
{
    private ControlNode _node;

    public Slot276HunterUiControl(AbstractNode rootNode)
        : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        _node = (ControlNode)(object)_sceneObject;
    }

    public Task AppearAsync(CancellationToken token)
    {
        return _node.PostStateMachineEventAsync("appear", token).WithCancellation(token);
    }

    public Task IdleAsync(CancellationToken token)
    {
        return _node.PostStateMachineEventAsync("idle", token).WithCancellation(token);
    }

    public Task WinAsync(CancellationToken token)
    {
        return _node.PostStateMachineEventAsync("win", token).WithCancellation(token);
    }

    public Task LoseAsync(CancellationToken token)
    {
        return _node.PostStateMachineEventAsync("lose", token).WithCancellation(token);
    }

    public Task ShootAsync(CancellationToken token)
    {
        // Shooting is played through the generic action event, the same event name the wolf man
        // control uses for its action.
        return _node.PostStateMachineEventAsync("action", token).WithCancellation(token);
    }
}
