/*
 * Binds the FreeSpinRecovery to FreeSpin transition to a single action that asks the free-spin
 * controller to restore free spins. The controller call sits in a lambda fed a token, and that
 * token is the cancellation token of the stage that is current when the action is built.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;

namespace TelmeRia.Slot.Slot.Slot275.Transitions;

public class Slot275FreeSpinRecoveryTransitionController : TransitionControllerBase
{
    private readonly ISlot275FreeSpinController _controller;
    private readonly IStageHolder _stage;

    public Slot275FreeSpinRecoveryTransitionController(ISlot275FreeSpinController controller, IStageHolder stage)
    {
        _controller = controller;
        _stage = stage;
    }

    internal override AbstractIntervalAction BuildTransitionAction()
    {
        // The same controller type serves start, end and wild-line transitions; only the method
        // called differs.
        return new LazyTaskAction(token => _controller.RestoreFreeSpinsAsync(token), _stage.CurrentStage.StageCancellationToken);
    }

    protected override TransitionIndex GetTransitionIndex()
    {
        return TransitionIndex.FromType<FreeSpinRecoveryToFreeSpin<SpinResponse>>("FreeSpinRecovery", "FreeSpin");
    }
}
