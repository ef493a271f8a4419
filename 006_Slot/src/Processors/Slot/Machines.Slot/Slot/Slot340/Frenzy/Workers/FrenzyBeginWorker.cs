/*
 * Worker that starts frenzy. It switches the background to the state mapped for the frenzy mode
 * and refreshes the fake reels. It then waits for the play-mode controller to handle frenzy
 * creation, and only then shows the start frenzy popup, so the popup appears after the mode has
 * changed.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Workers
{
    using Slots.Common.Helpers;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Popups;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Slot.FakeReels;

    internal class FrenzyBeginWorker : IWorker
    {
        private readonly IStartFrenzyPopupController _startFrenzyPopupController;
        private readonly IFrenzyPlayModeController _frenzyPlayModeController;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IFrenzyBackgroundConfig _backgroundConfig;
        private readonly IFrenzyBackgroundController _backgroundController;

        public FrenzyBeginWorker(
            IStartFrenzyPopupController startFrenzyPopupController,
            IFrenzyPlayModeController frenzyPlayModeController,
            IFakeReelsController fakeReelsController,
            IFrenzyBackgroundConfig backgroundConfig, IFrenzyBackgroundController backgroundController)
        {
            _startFrenzyPopupController = startFrenzyPopupController;
            _frenzyPlayModeController = frenzyPlayModeController;
            _fakeReelsController = fakeReelsController;
            _backgroundConfig = backgroundConfig;
            _backgroundController = backgroundController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Change frenzy background 
            string backgroundState = _backgroundConfig.ModesToStatesMapping[_backgroundConfig.FrenzyModeId];
            // The background and reel updates run synchronously before the first await, so the
            // frenzy look is already set when the mode notification and the popup run. A lookup
            // failure here throws before any notification is sent.
            _backgroundController.ChangeBackground(backgroundState);
            // Update fake reels
            _fakeReelsController.UpdateFakeReels();
            // Sends a message informing about frenzy start, after handling message, change current mode to "frenzy"
            await _frenzyPlayModeController.FrenzyCreatedAsync(token);
            // Show start frenzy popup
            await _startFrenzyPopupController.ShowPopupAsync(token);
        }
    }
}
