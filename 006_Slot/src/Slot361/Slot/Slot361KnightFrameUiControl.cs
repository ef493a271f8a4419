/*
 * A scene control for the knight frame. It switches the frame between animation states by posting
 * named events to its node's state machine. Each animation has a normal and a free-spin state, and
 * the isFs flag picks between them. The landing, win and throw methods return tasks that complete
 * when the posted event completes or the token cancels. The idle animation is returned as an
 * action that posts its event only when run, without waiting for it.
 */
namespace TelmeRia.Slot.Slot.Slot361.KnightFrame;
using System.Threading;
using System.Threading.Tasks;

using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Monosyne.Scene.V3;

[DynamicSlotResource("slot/wild_frame/sticky_wild.object")]
public class Slot361KnightFrameUiControl : UiControl
{
    private ControlNode _node;

    private const string FreeSpinState = "_fs";

    public Slot361KnightFrameUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        _node = _sceneObject as ControlNode;
    }

    public void SetDefaultFrameState()
    {
        // Posts "default" and returns immediately, with no task to await.
        _node.PostStateMachineEvent("default");

    }

    private const string WildThrowState = "wild_throw";

    public Monosyne.Actions.Interval.AbstractIntervalAction GetPlayIdleAnim(bool isFs)
    {
        var state = isFs ? "idle_fs" : "idle";

        return new Monosyne.Actions.FuncIntervalAction(() =>
        {
            // The posting task is not awaited, so the action completes without waiting for the
            // state change.
            _node.PostStateMachineEventSafeAsync(state);
        });
    }

    public Task PlayLandingAnimAsync(bool isFs, CancellationToken token)
    {
        var state = isFs ? "landing_fs" : "landing";

        var tcs = _node.PostStateMachineEventAsync(state, token);

        // Ends either when the state machine event completes or when the token cancels.
        return tcs.WithCancellation(token);
    }

    public Task PlayWinAnimAsync(bool isFs, CancellationToken token)
    {
        var state = isFs ? "win_fs" : "win";

        var tcs = _node.PostStateMachineEventAsync(state, token);

        return tcs.WithCancellation(token);
    }

    public Task PlayThrowingAnimAsync(bool isFs,  CancellationToken token)
    {
        // The only method here that uses a named constant for its normal state. The free-spin
        // variant is written inline.
        var state = isFs ? "wild_throw_fs" : WildThrowState;

        var tcs = _node.PostStateMachineEventAsync(state, token);

        return tcs.WithCancellation(token);
    }
}
