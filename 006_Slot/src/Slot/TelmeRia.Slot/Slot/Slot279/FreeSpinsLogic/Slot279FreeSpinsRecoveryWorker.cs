/*
 * Sets up the free-spins presentation synchronously: fake reels, a busy-spin footer, progress,
 * average bet and the free-spin background. It skips the companion reaction and the popup that
 * Slot279FreeSpinsStartWorker awaits.
 */
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot278.Background;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic;

public class Slot279FreeSpinsRecoveryWorker : IWorker
{
    private readonly IProgressController _progressController;
    private readonly ISpinStopFooter _footer;
    private readonly IFakeReelsController _fakeReelsController;
    private readonly IAverageBetController _averageBetController;
    private readonly Slot278BackgroundController _backgroundController;

    public Slot279FreeSpinsRecoveryWorker(
        IProgressController progressController,
        ISpinStopFooter footer,
        IFakeReelsController fakeReelsController,
        IAverageBetController averageBetController,
        Slot278BackgroundController backgroundController)
    {
        _progressController = progressController;
        _footer = footer;
        _fakeReelsController = fakeReelsController;
        _averageBetController = averageBetController;
        _backgroundController = backgroundController;
    }

    /// <summary>
    /// Every call is synchronous and the task is already complete on return, so the token is never
    /// observed. Fake reels are updated before the average bet here, the reverse of the start
    /// worker's order.
    /// </summary>
    public Task DoWorkAsync(CancellationToken token)
    {
        _fakeReelsController.UpdateFakeReels();
        _footer.ToBusySpin();
        _progressController.UpdateProgress();
        _averageBetController.SetAverageBet();
        _backgroundController.ShowFreeSpinBackground();
        return Task.CompletedTask;
    }
}
