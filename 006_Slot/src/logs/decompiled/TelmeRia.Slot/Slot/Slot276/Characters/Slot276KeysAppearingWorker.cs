/*
 * Turns the progress panels on by calling Enable with true on the shared progress-panels view
 * controller; it does no asynchronous work and returns a completed task at once.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

public class Slot276KeysAppearingWorker : IWorker
{
    private readonly Slot276ProgressPanelsViewController _progressPanelsViewController;

    public Slot276KeysAppearingWorker(Slot276ProgressPanelsViewController progressPanelsViewController)
    {
        _progressPanelsViewController = progressPanelsViewController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _progressPanelsViewController.Enable(isEnable: true);
        return Task.CompletedTask;
    }
}
