/*
 * Calls Enable(false) on the gravestone panels and completes at once. The appearing worker makes
 * the opposite call, Enable(true), on the same panels controller type, and neither step looks at
 * the response.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>The gravestones go while the free spins play.</summary>
public class Slot276GravestoneDisappearingWorker : IWorker
{
    private readonly Slot276GravestonePanelsViewController _gravestonePanelsViewController;

    public Slot276GravestoneDisappearingWorker(Slot276GravestonePanelsViewController gravestonePanelsViewController)
    {
        _gravestonePanelsViewController = gravestonePanelsViewController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _gravestonePanelsViewController.Enable(false);
        return Task.CompletedTask;
    }
}
