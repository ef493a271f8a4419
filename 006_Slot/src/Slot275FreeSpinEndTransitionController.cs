/*
 * Binds the Stop to EndOfFreeSpins transition to a single action that asks the free-spin
 * controller to finish free spins. The call sits in a lambda that receives a token; the token
 * itself is read from whichever stage is current when the action is built.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot275.Transitions;

public class Slot275FreeSpinEndTransitionController : TransitionControllerBase
{
    private readonly ISlot275FreeSpinController _controller;
    private readonly IStageHolder _stage;

    public Slot275FreeSpinEndTransitionController(ISlot275FreeSpinController controller, IStageHolder stage)
    {
        _controller = controller;
        _stage = stage;
    }

    internal override AbstractIntervalAction BuildTransitionAction()
    {
        // The stage token is taken now, at build time, so a later stage change does not swap it.
        return new LazyTaskAction(token => _controller.EndFreeSpinsAsync(token), _stage.CurrentStage.StageCancellationToken);
    }

    protected override TransitionIndex GetTransitionIndex()
    {
        return TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins");
    }
}
