/*
 * Calls the glow panel's Default as one synchronous worker step. The synchronization component is
 * where the glow is shown for a mode id, on free spins recovery.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

public class Slot276GlowPanelDisappearingWorker : IWorker
{
    private readonly Slot276GlowPanelViewController _glowPanelViewController;

    public Slot276GlowPanelDisappearingWorker(Slot276GlowPanelViewController glowPanelViewController)
    {
        _glowPanelViewController = glowPanelViewController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _glowPanelViewController.Default();
        return Task.CompletedTask;
    }
}
