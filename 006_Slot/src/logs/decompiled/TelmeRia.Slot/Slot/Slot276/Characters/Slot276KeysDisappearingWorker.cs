/*
 * Turns the progress panels off, but only while the condition fetched under the free-spins start,
 * free-spins or end name is satisfied; otherwise the panels are left as they are. The condition is
 * resolved once in the constructor and checked each time work runs.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

public class Slot276KeysDisappearingWorker : IWorker
{
    private readonly Slot276ProgressPanelsViewController _progressPanelsViewController;

    private readonly ICondition _isFreeSpinsNow;

    public Slot276KeysDisappearingWorker(Slot276ProgressPanelsViewController progressPanelsViewController, IConditionProvider conditionProvider)
    {
        _progressPanelsViewController = progressPanelsViewController;
        _isFreeSpinsNow = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStartOrFreeSpinsOrEnd");
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        if (_isFreeSpinsNow.IsSatisfied())
        {
            _progressPanelsViewController.Enable(isEnable: false);
        }
        return Task.CompletedTask;
    }
}
