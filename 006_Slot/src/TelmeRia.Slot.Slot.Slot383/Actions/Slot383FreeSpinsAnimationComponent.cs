/*
 * Free-spin animation component that drops the scatter animation and extends the base free-spin
 * animation. The free-spin sequence plays the base animation, waits a fixed delay, then clears
 * sticky icons through the sticky icon controller. Sticky icons therefore stay visible until both
 * earlier steps finish. Dispose detaches SendSpinEvent from a stored transition's Finished event,
 * but only when that transition is set.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Scale.Animations;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot383.Actions;

internal class Slot383FreeSpinsAnimationComponent : ScaleFreeSpinAnimationComponent
{
    private readonly IStickyIconController _stickyIconController;
    private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
    private IResponseTransition<SpinResponse> _postStateMonkeyState;

    /// <summary>
    /// Delay between the base free-spin animation and sticky-icon removal, passed unchanged to
    /// DelayAction.
    /// </summary>
    private const int DelayAfterWinLinesAnimation = 400;

    public Slot383FreeSpinsAnimationComponent(string holderName,
        IStickyIconController stickyIconController,
        IGameStateMachine<SpinResponse> gameStateMachine,
        IReelEngine reelEngine,
        IGraphicsSlotParams slotParams,
        ISlotSceneProvider sceneProvider,
        IGameConfig gameConfig)
        : base(holderName, reelEngine, slotParams, sceneProvider, gameConfig)
    {
        _stickyIconController = stickyIconController;
        _gameStateMachine = gameStateMachine;
    }

    /// <summary>
    /// Sends a new SpinEvent to the root of the stored transition's source state; this is the
    /// handler that Dispose detaches.
    /// </summary>
    private void SendSpinEvent()
    {
        _postStateMonkeyState.SourceState.Root.SendEvent(new SpinEvent());
    }

    /// <summary>
    /// A zero-duration empty action, so the scatter step adds no time.
    /// </summary>
    protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
    {
        return new EmptyIntervalAction(0.0f);
    }

    protected override AbstractIntervalAction CreateFreeSpinAnimation(SpinResponse response)
    {
        return new SequenceInterval(
            base.CreateFreeSpinAnimation(response),
            new DelayAction(DelayAfterWinLinesAnimation),
            new FuncIntervalAction(() => { _stickyIconController.RemoveIcons(); })
        );
    }

    public override void Dispose()
    {
        // Base cleanup runs before the Finished handler is detached.
        base.Dispose();
        if (_postStateMonkeyState != null) // nothing in the sources sets it
            _postStateMonkeyState.Finished -= SendSpinEvent;
    }
}
