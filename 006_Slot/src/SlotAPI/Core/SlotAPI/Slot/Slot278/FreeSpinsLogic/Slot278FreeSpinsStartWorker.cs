/*
 * Starts the free-spins presentation. It awaits the start popup, then awaits the multiplier panels
 * being created and given their first value. Only then does it switch to the average bet, show the
 * free-spins background and refresh the fake reels. The awaits run in order, so an exception or
 * cancellation in the popup or multiplier step skips all later steps.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic
{

    public class Slot278FreeSpinsStartWorker : IWorker
    {
        private readonly Slot278BackgroundController _background;
        private readonly IAverageBetController _averageBetController;
        private readonly IFreeSpinStartPopupController _fsStartPopupController;
        private readonly ISlot278FreeSpinsWildMultiplierController _multiplierController;
        private readonly IFakeReelsController _fakeReelsController;

        public Slot278FreeSpinsStartWorker(IFreeSpinStartPopupController fsStartPopupController,
                                            ISlot278FreeSpinsWildMultiplierController multiplierController,
                                            IFakeReelsController fakeReelsController,
                                            Slot278BackgroundController background,
                                            IAverageBetController averageBetController)
        {
            _fsStartPopupController = fsStartPopupController;
            _multiplierController = multiplierController;
            _fakeReelsController = fakeReelsController;
            _background = background;
            _averageBetController = averageBetController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _fsStartPopupController.ShowPopupAsync(token);

            // This runs after the popup closes, so the per-reel multiplier panels appear only once
            // the player is past the start popup.
            await _multiplierController.ShowMultiplierAsync(token);

            _averageBetController.SetAverageBet();
            _background.ShowFreeSpinBackground();
            _fakeReelsController.UpdateFakeReels();
        }
    }
}
