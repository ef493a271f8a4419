/*
 * Updates the progress panel for the current free-spin mode from stored progress data. It reads
 * the mode id from the current spin response, looks up the progress item for the active bet and
 * that mode, and passes its value to the panel controller. Nothing changes during free spins or
 * when no item exists for that bet and mode.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot276.Progressive;
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

public class Slot276ProgressReducingWorker : IWorker
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    private readonly GameFeatureManager _featureManager;

    private readonly Slot276ProgressPanelsViewController _progressPanelsViewController;

    private readonly Slot276ProgressDataProvider _progressDataProvider;

    private readonly ICondition _isFreeSpins;

    public Slot276ProgressReducingWorker(IResponseProvider<SpinResponse> responseProvider, GameFeatureManager featureManager, Slot276ProgressPanelsViewController progressPanelsViewController, Slot276ProgressDataProvider progressDataProvider, IConditionProvider conditionProvider)
    {
        _responseProvider = responseProvider;
        _featureManager = featureManager;
        _progressPanelsViewController = progressPanelsViewController;
        _progressDataProvider = progressDataProvider;
        _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsNow");
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        int freeSpinModeId = _responseProvider.Current.freeSpinModeId;
        // The null-conditional access turns a missing progress item into a null value instead of
        // an exception; for example mode 2 with no item for the current bet id yields null and the
        // worker stops.
        int? value = _progressDataProvider.GetData().GetCurrentProgressItemByBetById(_featureManager.BetId, freeSpinModeId)?.value;
        // Both exits return the same completed task, since the worker has no asynchronous part.
        if (_isFreeSpins.IsSatisfied() || !value.HasValue)
        {
            return Task.CompletedTask;
        }
        _progressPanelsViewController.SetProgress(freeSpinModeId, value.Value);
        return Task.CompletedTask;
    }
}
