/*
 * Opens free spins. Average bet and fake reels are set up, then the companion reaction and the
 * start popup are awaited in sequence. The free-spin background is shown only after the popup task
 * completes.
 */
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.Slot.Slot278.Companion;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic;

public class Slot279FreeSpinsStartWorker : IWorker
{
    private readonly IFreeSpinStartPopupController _fsStartPopupController;
    private readonly IFakeReelsController _fakeReelsController;
    private readonly IAverageBetController _averageBetController;
    private readonly ISlot278CompanionController _companionController;
    private readonly Slot278BackgroundController _backgroundController;

    public Slot279FreeSpinsStartWorker(
        IFreeSpinStartPopupController fsStartPopupController,
        IFakeReelsController fakeReelsController,
        IAverageBetController averageBetController,
        ISlot278CompanionController companionController,
        Slot278BackgroundController backgroundController)
    {
        _fsStartPopupController = fsStartPopupController;
        _fakeReelsController = fakeReelsController;
        _averageBetController = averageBetController;
        _companionController = companionController;
        _backgroundController = backgroundController;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        _averageBetController.SetAverageBet();
        _fakeReelsController.UpdateFakeReels();
        // The awaits run one after another, so if either throws on cancellation, the steps after
        // it are skipped.
        await _companionController.ReactToProgressAsync(token);
        await _fsStartPopupController.ShowPopupAsync(token);
        // The background switches only after the popup, whereas the recovery worker shows it
        // immediately.
        _backgroundController.ShowFreeSpinBackground();
    }
}
