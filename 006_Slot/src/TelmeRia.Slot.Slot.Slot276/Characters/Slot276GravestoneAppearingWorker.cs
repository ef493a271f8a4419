/*
 * Calls Enable(true) on the gravestone panels as one synchronous worker step. The disappearing
 * worker makes the opposite call, Enable(false), and the disabled worker calls Hide instead; none
 * of them reads the response.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>The gravestones come back once the free spins end.</summary>
public class Slot276GravestoneAppearingWorker : IWorker
{
    private readonly Slot276GravestonePanelsViewController _gravestonePanelsViewController;

    public Slot276GravestoneAppearingWorker(Slot276GravestonePanelsViewController gravestonePanelsViewController)
    {
        _gravestonePanelsViewController = gravestonePanelsViewController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _gravestonePanelsViewController.Enable(true);
        return Task.CompletedTask;
    }
}
