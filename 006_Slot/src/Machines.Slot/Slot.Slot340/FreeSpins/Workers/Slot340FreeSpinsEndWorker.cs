/*
 * Returns the game to base-game visuals when free spins end. The steps run in order and finish at
 * once with a completed task.
 */
namespace TelmeRia.Slot.Slot.Slot340.FreeSpins.Workers
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Slot.FakeReels;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Slot.Slot340.Configs;
    using TelmeRia.Slot.Slot.Slot340.Footer;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
    using TelmeRia.Slot.Slot.Slot340.Reels;

    internal class Slot340FreeSpinsEndWorker : IWorker
    {
        private readonly IFrenzyBackgroundConfig _backgroundConfig;
        private readonly IFrenzyBackgroundController _backgroundController;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly Slot340FooterBalanceController _balanceController;
        private readonly Slot340ViewReelsController _viewReelsController;
        private readonly Slot340FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot340SlotConfig _slotConfig;

        public Slot340FreeSpinsEndWorker(
            IFrenzyBackgroundConfig backgroundConfig,
            IFrenzyBackgroundController backgroundController,
            IFakeReelsController fakeReelsController,
            Slot340FooterBalanceController balanceController,
            Slot340ViewReelsController viewReelsController,
            Slot340FreeSpinsConfig freeSpinsConfig,
            Slot340SlotConfig slotConfig)
        {
            _backgroundConfig = backgroundConfig;
            _backgroundController = backgroundController;
            _fakeReelsController = fakeReelsController;
            _balanceController = balanceController;
            _viewReelsController = viewReelsController;
            _freeSpinsConfig = freeSpinsConfig;
            _slotConfig = slotConfig;
        }

        /// <summary>
        /// Looks up the base-game background state through ModesToStatesMapping. With the default
        /// config, BaseGameModeId 0 gives "bg0".
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            var baseGameSkinName = _backgroundConfig.ModesToStatesMapping[_backgroundConfig.BaseGameModeId];
            _backgroundController.ChangeBackground(baseGameSkinName);

            // The fake reels are updated after the background switch.
            _fakeReelsController.UpdateFakeReels();

            // Fills the regular engine's reels with random icons from RegularIconIdsRange. This
            // replaces the free spins icons left over on the view reels.
            _viewReelsController.SetRandomIconsOnReels(_slotConfig.RegularEngineIndex, _slotConfig.RegularIconIdsRange);
            // The top balance is updated last. It comes from the current spin response: the free
            // spins amount when above zero, otherwise the win amount.
            _balanceController.UpdateTopBalance();

            return Task.CompletedTask;
        }
    }
}
