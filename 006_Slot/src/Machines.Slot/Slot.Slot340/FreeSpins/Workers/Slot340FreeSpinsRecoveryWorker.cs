/*
 * Restores the free spins scene from the start-game response. First the footer is put into its
 * busy-spin state. Then the free spins background is chosen and the fake reels are refreshed.
 * Next, the footer win is set to the free spins amount from the start-game response, not from the
 * spin response. Last, the worker waits FreeSpinsStartDelay before its task completes.
 */
namespace TelmeRia.Slot.Slot.Slot340.FreeSpins.Workers
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.FakeReels;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Slot.Slot340.Configs;
    using TelmeRia.Slot.Slot.Slot340.Footer;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
    using Monosyne;

    internal class Slot340FreeSpinsRecoveryWorker : IWorker
    {
        private readonly IFrenzyBackgroundConfig _backgroundConfig;
        private readonly IFrenzyBackgroundController _backgroundController;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly Slot340FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot340FooterBalanceController _footerBalanceController;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly ISpinStopFooter _footer;

        public Slot340FreeSpinsRecoveryWorker(
            IFrenzyBackgroundConfig backgroundConfig,
            IFrenzyBackgroundController backgroundController,
            IFakeReelsController fakeReelsController,
            Slot340FreeSpinsConfig freeSpinsConfig,
            Slot340FooterBalanceController footerBalanceController,
            IStartGameResponseProvider startGameResponseProvider,
            ISpinStopFooter footer)
        {
            _backgroundConfig = backgroundConfig;
            _backgroundController = backgroundController;
            _fakeReelsController = fakeReelsController;
            _freeSpinsConfig = freeSpinsConfig;
            _footerBalanceController = footerBalanceController;
            _startGameResponseProvider = startGameResponseProvider;
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();

            // With the default config, FreeSpinModeId 1 gives the state "bg1".
            var freeSpinsSkinName = _backgroundConfig.ModesToStatesMapping[_backgroundConfig.FreeSpinModeId];
            _backgroundController.ChangeBackground(freeSpinsSkinName);

            _fakeReelsController.UpdateFakeReels();
            // The cast to long cuts off any fraction of FreeSpinsAmount.
            _footerBalanceController.SetAmount((long)_startGameResponseProvider.Current.FreeSpinsAmount);
            var freeSpinsStartDelay = _freeSpinsConfig.FreeSpinsStartDelay;

            // The returned task waits out the start delay and receives the caller's cancellation
            // token.
            return GameTimer.Wait(freeSpinsStartDelay, null, token);
        }
    }
}
