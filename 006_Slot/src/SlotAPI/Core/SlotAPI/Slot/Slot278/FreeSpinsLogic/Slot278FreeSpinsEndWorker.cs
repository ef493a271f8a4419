/*
 * Two workers move the slot into and out of the free-spins presentation. The end worker first puts
 * the footer into its busy-spin state and then awaits the end popup. Only after the popup it
 * removes the multiplier panels, restores the regular background and switches bet handling back to
 * the last bet. The recovery worker rebuilds the free-spins state without any popup. It switches
 * to the average bet, sets the footer to busy-spin, refreshes the progress and fake reels, shows
 * the free-spins background and finally shows the multiplier, returning that task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic
{
    public class Slot278FreeSpinsEndWorker : IWorker
    {
        private readonly IFreeSpinEndPopupController _fsController;
        private readonly Slot278BackgroundController _background;
        private readonly ISlot278FreeSpinsWildMultiplierController _multiplierController;
        private readonly IAverageBetController _averageBetController;
        private readonly ISpinStopFooter _footer;

        public Slot278FreeSpinsEndWorker(IFreeSpinEndPopupController fsController,
                                            Slot278BackgroundController background,
                                            ISlot278FreeSpinsWildMultiplierController multiplierController,
                                            IAverageBetController averageBetController,
                                            ISpinStopFooter footer)
        {
            _fsController = fsController;
            _multiplierController = multiplierController;
            _averageBetController = averageBetController;
            _footer = footer;
            _background = background;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            // The remaining steps wait for this popup. If this await throws, for example on
            // cancellation, the multiplier, background and bet mode are left as they were.
            await _fsController.ShowPopupAsync(token);
            _multiplierController.HideMultiplier();
            _background.ShowRegularBackground();
            _averageBetController.SetLastBet();
        }
    }

    public class Slot278FreeSpinsRecoveryWorker : IWorker
    {
        private readonly TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgressController _progressController;
        private readonly ISlot278FreeSpinsWildMultiplierController _multiplierController;
        private readonly ISpinStopFooter _footer;
        private readonly TelmeRia.Shared.Slot.FakeReels.IFakeReelsController _fakeReelsController;
        private readonly Slot278BackgroundController _backgroundController;
        private readonly IAverageBetController _averageBetController;

        public Slot278FreeSpinsRecoveryWorker(TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgressController progressController,
                                              ISlot278FreeSpinsWildMultiplierController multiplierController,
                                              ISpinStopFooter footer,
                                              TelmeRia.Shared.Slot.FakeReels.IFakeReelsController fakeReelsController,
                                              Slot278BackgroundController backgroundController,
                                              IAverageBetController averageBetController)
        {
            _progressController = progressController;
            _multiplierController = multiplierController;
            _footer = footer;
            _fakeReelsController = fakeReelsController;
            _backgroundController = backgroundController;
            _averageBetController = averageBetController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Every step here is synchronous except the multiplier display, which runs last. Its
            // task is returned as this worker's result, so the caller awaits the panels being
            // created and filled.
            _averageBetController.SetAverageBet();
            _footer.ToBusySpin();
            _progressController.UpdateProgress();
            _fakeReelsController.UpdateFakeReels();
            // This mirrors the end of the start worker's sequence, but without awaiting a popup
            // first.
            _backgroundController.ShowFreeSpinBackground();
            return _multiplierController.ShowMultiplierAsync(token);
        }
    }
}
