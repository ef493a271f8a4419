/*
 * Calls Hide on the gravestone panels as one synchronous worker step. This is a separate call from
 * the Enable(false) of the disappearing worker, and because no response is read, the state that
 * runs this step decides when it happens.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>The gravestones are hidden when the scatter starts the free spins.</summary>
public class Slot276GravestoneDisabledWorker : IWorker
{
    private readonly Slot276GravestonePanelsViewController _gravestonePanelsViewController;

    public Slot276GravestoneDisabledWorker(Slot276GravestonePanelsViewController gravestonePanelsViewController)
    {
        _gravestonePanelsViewController = gravestonePanelsViewController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _gravestonePanelsViewController.Hide();
        return Task.CompletedTask;
    }
}
