/*
 * Rebuilds the free-spins visual state when a session is recovered, with no intro played. It shows
 * the counter, writes the recovered total into the footer, restores the walking icons and switches
 * the background to its free-spins look. Everything runs synchronously and an already completed
 * task is returned.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot343.FreeSpins;
namespace TelmeRia.Slot.Slot.Slot343.FreeSpins;

internal class Slot343FreeSpinsRecoveryWorker : IWorker
{
    private readonly Slot309RestoreWalkingIconsController _restoreWalkingIconsController;
    private readonly Slot286FreeSpinsCounterController _counterController;
    private readonly Slot343TotalWinController _totalWinController;
    private readonly Slot343CustomBackgroundController _backgroundController;

    public Slot343FreeSpinsRecoveryWorker(
        Slot286FreeSpinsCounterController counterController,
        Slot343TotalWinController totalWinController,
        Slot343CustomBackgroundController backgroundController,
        Slot309RestoreWalkingIconsController restoreWalkingIconsController)
    {
        _counterController = counterController;
        _totalWinController = totalWinController;
        _backgroundController = backgroundController;
        _restoreWalkingIconsController = restoreWalkingIconsController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        // The counter is shown before its start value is set, in the same order the start worker
        // uses.
        _counterController.SetShowState();
        _counterController.SetStartFreeSpins();
        // The footer shows the recovered amount, whereas the start worker writes "0" for a fresh
        // session.
        _totalWinController.RestoreTotalWin();
        _restoreWalkingIconsController.RestoreWalkingIcons(token);
        _backgroundController.ChangeToFS();
        return Task.CompletedTask;
    }
}
