/*
 * Refreshes progression state through the progression controller after a spin, passing true as
 * given, and treats cancellation as a normal end.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot408.Progression;
using Slots.Common.StagesBase;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class Slot408UpdateProgressionWorker : IWorker
{
    private readonly Slot408ProgressionController _progressionController;
    private readonly IStageHolder _stageHolder;

    public Slot408UpdateProgressionWorker(Slot408ProgressionController progressionController,
        IStageHolder stageHolder)
    {
        _progressionController = progressionController;
        _stageHolder = stageHolder;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        try
        {
            // Uses the current stage's cancellation token rather than the token passed in, so the
            // update follows the stage's lifetime. Exceptions other than cancellation propagate to
            // the caller.
            await _progressionController.UpdateProgressionsAsync(_stageHolder.CurrentStage.StageCancellationToken, true);
        }
        catch (System.OperationCanceledException)
        {
            // Ingore
        }

        return;
    }
}
}
