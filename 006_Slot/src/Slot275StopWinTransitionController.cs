/*
 * Binds the conditional Stop to ExtraWinLine transition to a win-line presentation whose style
 * depends on the "IsFreeSpins" condition. During free spins wins are shown one after another,
 * otherwise all at once. Both the condition and the stage token are read when the action is built.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Slot.Slot275.ExtraWinLine;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot275.Transitions;

public class Slot275StopWinTransitionController : TransitionControllerBase
{
    private readonly ISlot275ExtraWinLineController _winLineController;
    private readonly IConditionProvider _conditionProvider;
    private readonly IStageHolder _stage;

    public Slot275StopWinTransitionController(
            ISlot275ExtraWinLineController winLineController,
            IConditionProvider conditionProvider,
            IStageHolder stage)
    {
        _winLineController = winLineController;
        _conditionProvider = conditionProvider;
        _stage = stage;
    }

    internal override AbstractIntervalAction BuildTransitionAction()
    {
        // Evaluated once here, not when the lambda runs, so a condition change between building
        // and running the action does not alter the chosen style.
        var isFreeSpins = _conditionProvider.GetCondition<ICondition>("IsFreeSpins").IsSatisfied();
        return new LazyTaskAction(
                token => isFreeSpins ? _winLineController.ShowSequentialWinAsync(token) : _winLineController.ShowParallelWinAsync(token),
                _stage.CurrentStage.StageCancellationToken);
    }

    protected override TransitionIndex GetTransitionIndex()
    {
        return TransitionIndex.FromType<ConditionalResponseTransition<SpinResponse>>("Stop", "ExtraWinLine");
    }
}
