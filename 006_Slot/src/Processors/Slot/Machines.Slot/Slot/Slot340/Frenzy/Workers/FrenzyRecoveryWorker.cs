/*
 * Worker that restores frenzy on recovery. It applies the frenzy background and refreshes the fake
 * reels like the begin worker, but calls the controller's restore path instead of the creation
 * path and shows no start popup.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Workers
{
    using TelmeRia.Shared.Slot.FakeReels;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode;
    using System.Threading;
    using System.Threading.Tasks;

    internal class FrenzyRecoveryWorker : IWorker
    {
        private readonly IFrenzyPlayModeController _frenzyPlayModeController;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IFrenzyBackgroundConfig _backgroundConfig;
        private readonly IFrenzyBackgroundController _backgroundController;

        public FrenzyRecoveryWorker(
            IFrenzyPlayModeController frenzyPlayModeController, 
            IFakeReelsController fakeReelsController, 
            IFrenzyBackgroundConfig backgroundConfig, 
            IFrenzyBackgroundController backgroundController)
        {
            _frenzyPlayModeController = frenzyPlayModeController;
            _fakeReelsController = fakeReelsController;
            _backgroundConfig = backgroundConfig;
            _backgroundController = backgroundController;
        }

        /// <summary>
        /// This method is not async and returns the controller's task directly. The background and
        /// reel steps therefore run during the call, and an exception from them is thrown by
        /// DoWorkAsync itself rather than through the returned task.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            // Change frenzy background 
            string backgroundState = _backgroundConfig.ModesToStatesMapping[_backgroundConfig.FrenzyModeId];
            _backgroundController.ChangeBackground(backgroundState);
            // Update fake reels
            _fakeReelsController.UpdateFakeReels();
            // Sends a message informing about frenzy creation recovery, after handling message, change current mode to "frenzy"
            return _frenzyPlayModeController.FrenzyRestoredAsync(token);
        }
    }
}
