/*
 * Refreshes the progressive progress shown on the gravestones by calling UpdateProgress with the
 * feature manager's BetId, as one synchronous worker step.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Progressive;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>The gravestones and keys show again the progress of the current bet once the free spins end.</summary>
public class Slot276GravestoneResettingWorker : IWorker
{
    private readonly GameFeatureManager _featureManager;
    private readonly Slot276ProgressiveByBetController _progressiveByBetController;

    public Slot276GravestoneResettingWorker(GameFeatureManager featureManager, Slot276ProgressiveByBetController progressiveByBetController)
    {
        _featureManager = featureManager;
        _progressiveByBetController = progressiveByBetController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        // BetId is read when the step runs, not at construction, so the bet selected at that
        // moment is the one used.
        _progressiveByBetController.UpdateProgress(_featureManager.BetId);
        return Task.CompletedTask;
    }
}
