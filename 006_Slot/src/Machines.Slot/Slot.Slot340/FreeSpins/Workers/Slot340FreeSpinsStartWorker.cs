/*
 * Runs at the start of each free spins round. It uses the "IsFreeSpinsStart" condition to tell a
 * first start from an added round. On a first start, it switches to the free spins background and
 * refreshes the fake reels. It then fills the free spins engine's reels with the empty icon and
 * sets the footer win back to zero. On other runs it only plays the indicator's add sound. Both
 * paths then wait FreeSpinsStartDelay before the task completes.
 */
namespace TelmeRia.Slot.Slot.Slot340.FreeSpins.Workers
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Shared.Slot.FakeReels;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Slot.Slot340.Configs;
    using TelmeRia.Slot.Slot.Slot340.Footer;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Background;
    using TelmeRia.Slot.Slot.Slot340.Reels;
    using Monosyne;

    internal class Slot340FreeSpinsStartWorker : IWorker
    {
        private readonly ICondition _isFirstFreeSpins;
        private readonly IFrenzyBackgroundConfig _backgroundConfig;
        private readonly IFrenzyBackgroundController _backgroundController;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly Slot340FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot340FooterBalanceController _footerBalanceController;
        private readonly Slot340ViewReelsController _viewReelsController;
        private readonly Slot340FreeSpinsIndicatorController _indicatorController;

        public Slot340FreeSpinsStartWorker(
            IConditionProvider conditionProvider,
            IFrenzyBackgroundConfig backgroundConfig,
            IFrenzyBackgroundController backgroundController,
            IFakeReelsController fakeReelsController,
            Slot340FreeSpinsConfig freeSpinsConfig,
            Slot340FooterBalanceController footerBalanceController,
            Slot340ViewReelsController viewReelsController,
            Slot340FreeSpinsIndicatorController indicatorController)
        {
            _backgroundConfig = backgroundConfig;
            _backgroundController = backgroundController;
            _fakeReelsController = fakeReelsController;
            _freeSpinsConfig = freeSpinsConfig;
            _footerBalanceController = footerBalanceController;
            _viewReelsController =  viewReelsController;
            _indicatorController = indicatorController;
            // The condition is fetched once here and checked again on every DoWorkAsync call.
            _isFirstFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (_isFirstFreeSpins.IsSatisfied())
            {
                var freeSpinsSkinName = _backgroundConfig.ModesToStatesMapping[_backgroundConfig.FreeSpinModeId];
                _backgroundController.ChangeBackground(freeSpinsSkinName);

                _fakeReelsController.UpdateFakeReels();
                // With the default config this places icon 37 on engine 0. The reels are blanked
                // before the first free spin.
                _viewReelsController.SetIconOnReels(_freeSpinsConfig.FreeSpinsEngineIndex, _freeSpinsConfig.FreeSpinsEmptyIconId);
                // Sets the footer win to zero so it starts empty for the free spins round.
                _footerBalanceController.Reset();
            }
            else
            {
                // Runs when the condition is not satisfied. No background, reel or footer change
                // happens in this branch.
                _indicatorController.PlayAddSound();
            }

            // Both branches wait for this delay, so even the sound-only path takes the full delay.
            var freeSpinsStartDelay = _freeSpinsConfig.FreeSpinsStartDelay;

            return GameTimer.Wait(freeSpinsStartDelay, null, token);
        }
    }
}
