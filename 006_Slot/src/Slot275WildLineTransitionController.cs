/*
 * Binds the conditional Stop to WildWinLine transition to a single action that asks the free-spin
 * controller to show its new free-spins line. The call sits in a lambda that receives a token,
 * taken from the stage current at build time.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot275.Transitions;

public class Slot275WildLineTransitionController : TransitionControllerBase
{
    private readonly ISlot275FreeSpinController _controller;
    private readonly IStageHolder _stage;

    public Slot275WildLineTransitionController(ISlot275FreeSpinController controller, IStageHolder stage)
    {
        _controller = controller;
        _stage = stage;
    }

    internal override AbstractIntervalAction BuildTransitionAction()
    {
        // Shares the free-spin controller with the start, end and recovery transitions.
        return new LazyTaskAction(token => _controller.ShowNewFreeSpinsLineAsync(token), _stage.CurrentStage.StageCancellationToken);
    }

    protected override TransitionIndex GetTransitionIndex()
    {
        return TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("Stop", "WildWinLine");
    }
}
