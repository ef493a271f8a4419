/*
 * Restores the free spins presentation at game start when the start-game response still carries
 * free spins data. It puts the footer, background, sticky icons and free spins indicator into free
 * spins state. For super free spins it also shows the round counter and stores the round's bet
 * under "AverageBetSocialJackpot", where Slot379JackpotElementDataCalculator reads it to scale
 * jackpot values. Walking icons are created and awaited before the recovery controller rebuilds
 * the scene, and both awaits use the same token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot379.Features.Background;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins;
using TelmeRia.Slot.Slot.Slot379.Model;
using TelmeRia.Shared.SharedServices;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Workers
{
    public class Slot379FreeSpinRecoveryWorker : IWorker
    {
        private readonly Slot379BackgroundController _backgroundController;
        private readonly Slot379FreeSpinRecoveryController _recoveryController;
        private readonly ICustomFreeSpinsIndicatorController _indicatorController;
        private readonly Slot379StickyIconsProvider _stickyIconsProvider;
        private readonly IResponseProvider<Slot379MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot379SuperFreeSpinsRoundsCounterController _roundsCounterController;
        private readonly IWalkingIconsController _walkingIconsController;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotSharedDataStorage _sharedDataStorage;

        public Slot379FreeSpinRecoveryWorker(Slot379BackgroundController backgroundController, 
            Slot379FreeSpinRecoveryController recoveryController, 
            ICustomFreeSpinsIndicatorController indicatorController, 
            Slot379StickyIconsProvider stickyIconsProvider, 
            IResponseProvider<Slot379MaasStartGameModel> startGameResponseProvider, 
            Slot379SuperFreeSpinsRoundsCounterController roundsCounterController, 
            IWalkingIconsController walkingIconsController, 
            ISpinStopFooter footer, ISlotSharedDataStorage sharedDataStorage)
        {
            _backgroundController = backgroundController;
            _recoveryController = recoveryController;
            _indicatorController = indicatorController;
            _stickyIconsProvider = stickyIconsProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _roundsCounterController = roundsCounterController;
            _walkingIconsController = walkingIconsController;
            _footer = footer;
            _sharedDataStorage = sharedDataStorage;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            // Without free spins data there is nothing to resume, so nothing is changed.
            if (_startGameResponseProvider.Current.FreeSpins == null)
                return;

            _footer.SetFreeSpinMode(true);
            _backgroundController.ShowFreeSpinBackground();
            _stickyIconsProvider.SetReSpinsIcons();
            // The indicator is set to CurrentFreeSpinAmount exactly as recorded in the start-game
            // response.
            _indicatorController.UpdateIndicator(_startGameResponseProvider.Current.FreeSpins.CurrentFreeSpinAmount);
            var superFreeSpinsInfo = _startGameResponseProvider.Current.SuperFreeSpinsInfo;
            if (superFreeSpinsInfo != null)
            {
                _roundsCounterController.Show(superFreeSpinsInfo.CurrentRound, superFreeSpinsInfo.TotalRounds);
                // The bet stays stored until Slot379FreeSpinsEndWorker clears the key. While it is
                // present, jackpot values use it instead of the bet manager's feature value.
                _sharedDataStorage.Set("AverageBetSocialJackpot", superFreeSpinsInfo.Bet);
            }
            await _walkingIconsController.CreateIconsAsync(token);
            await _recoveryController.RecoverFreeSpinsScene(token);
        }
    }
}
