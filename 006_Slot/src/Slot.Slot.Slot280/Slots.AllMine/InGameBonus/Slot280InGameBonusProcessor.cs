/*
 * Adapts the Slot190 in-game bonus processor to this game. Jackpot wins from a bonus selection are
 * resolved through the Slot280 jackpot controller, and ending the bonus finishes at once. The base
 * gets the current stage's cancellation token, read once when the processor is built, and a new
 * OnceDisposableAwaiter.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.InGameBonus;

using Slot.Slot190;
using global::Slots.Common;
using global::Slots.Common.Machines;
using global::Slots.Common.Slot;
using global::Slots.Common.StagesBase;
using global::Slots.Common.Utils;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.SlotCommon;
using System.Threading.Tasks;
using Jackpot;

internal class Slot280InGameBonusProcessor(
    ISlotRequestFacade requestFacade,
    IGameService gameService,
    IEventAggregator eventAggregator,
    MinigameStartParams startParams,
    IStageHolder stageHolder,
    Slot190FakeReelSelector reelsSelector,
    ActionLauncher actionLauncher,
    IReelsEffect winEffect,
    Slot280JackpotController jackpotController,
    int effectsOverlay,
    int afterWinWaitDuration) : Slot190InGameBonusProcessor(
        requestFacade,
        gameService,
        eventAggregator,
        startParams,
        stageHolder.CurrentStage.StageCancellationToken,
        reelsSelector,
        actionLauncher,
        winEffect,
        effectsOverlay,
        afterWinWaitDuration,
        new OnceDisposableAwaiter())
{
    private readonly Slot280JackpotController _jackpotController = jackpotController;

    /// <summary>
    /// Only the selection's jackpot id and the base's CancelToken are passed on. The returned task
    /// yields the win as a long.
    /// </summary>
    protected override Task<long> GetJackpotWinAsync(SelectionResult selectionResult) =>
        _jackpotController.ProcessJackpotWinAsync(selectionResult.JackpotId, CancelToken);

    /// <summary>
    /// Completes at once, so ending the bonus does no work in this class.
    /// </summary>
    public override Task EndAsync() => Task.CompletedTask;
}
