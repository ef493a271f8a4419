/*
 * Turns an album pick that grants super free spins into a running free spins round for slot 379.
 * AwardFreeSpinsAsync publishes the reward bet, shows the super free spins popup, and writes the
 * free spin counts into the current spin response. It then switches the background, counters,
 * reels and sticky icons to the album page's setup. The steps run in that order because the free
 * spins indicator reads the count written by UpdateResponse. Several response providers are
 * updated so that each one holds the album page's reels.
 */
namespace TelmeRia.Slot.Slot.Slot379.Features.Album
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Maas.Events;
    using TelmeRia.Shared.SharedServices;
    using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
    using TelmeRia.Shared.Slot.WalkingIcons;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Configuration;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;
    using TelmeRia.Slot.Slot.Slot379.Features.Background;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins;
    using TelmeRia.Slot.Slot.Slot379.Model;
    using TelmeRia.Slot.Slot.Slot382.Events;
    using Slots.Common;

    public class Slot379AlbumRewardsController
    {
        private readonly IResponseProvider<Slot379MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot379MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _genericSpinResponseProvider;
        private readonly Slot379AlbumReelConfigurationProvider _albumReelConfigurationProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Show379ShowSuperFreeSpinsPopupController _showSuperFreeSpinsPopupController;
        private readonly Slot379FreeSpinStickyController _freeSpinStickyController;
        private readonly Slot379BackgroundController _backgroundController;
        private readonly Slot379SuperFreeSpinsRoundsCounterController _roundsCounterController;
        private readonly Slot379StickyIconsProvider _slot379StickyIconsProvider;
        private readonly ICustomFreeSpinsIndicatorController _indicatorController;
        private readonly IWalkingIconsController _walkingIconsController;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly IJackpotPanelController _jackpotPanelController;

        public Slot379AlbumRewardsController(
            Slot379AlbumReelConfigurationProvider albumReelConfigurationProvider,
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider,
            Show379ShowSuperFreeSpinsPopupController showSuperFreeSpinsPopupController,
            Slot379FreeSpinStickyController freeSpinStickyController,
            Slot379BackgroundController backgroundController,
            Slot379SuperFreeSpinsRoundsCounterController roundsCounterController,
            Slot379StickyIconsProvider slot379StickyIconsProvider,
            IResponseProvider<Slot379MaasSpinModel> spinResponseProvider,
            ICustomFreeSpinsIndicatorController indicatorController,
            IWalkingIconsController walkingIconsController,
            IResponseProvider<SpinResponse> genericSpinResponseProvider,
            IResponseProvider<Slot379MaasStartGameModel> startGameResponseProvider,
            ISlotSharedDataStorage sharedDataStorage,
            IJackpotPanelController jackpotPanelController)
        {
            _albumReelConfigurationProvider = albumReelConfigurationProvider;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _showSuperFreeSpinsPopupController = showSuperFreeSpinsPopupController;
            _freeSpinStickyController = freeSpinStickyController;
            _backgroundController = backgroundController;
            _roundsCounterController = roundsCounterController;
            _slot379StickyIconsProvider = slot379StickyIconsProvider;
            _spinResponseProvider = spinResponseProvider;
            _indicatorController = indicatorController;
            _walkingIconsController = walkingIconsController;
            _genericSpinResponseProvider = genericSpinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _sharedDataStorage = sharedDataStorage;
            _jackpotPanelController = jackpotPanelController;
        }

        public async Task AwardFreeSpinsAsync(Slot379AlbumPickResponse response, CancellationToken token)
        {
            try
            {
                // Both parts are needed; a response missing either returns with no change,
                // matching the hasAward check in the album controller.
                if (response.freespins is null ||
                    response.superFreeSpinReward is null)
                {
                    return;
                }

                var averageBet = response.superFreeSpinReward.bet;
                // The bet is stored under a fixed key in shared slot storage and also sent as an
                // event; neither SendMessageAsync task is awaited, so the popup below does not
                // wait for the messages.
                _sharedDataStorage.Set("AverageBetSocialJackpot", averageBet);
                _eventAggregator.SendMessageAsync(new MaasUpdateRouteEvent("freeSpin"));
                _eventAggregator.SendMessageAsync(new Slot382AverageBetUpdateEvent(averageBet));
                // The response update and the reel transition happen only after the popup task
                // completes.
                await StartFreeSpinsAsync(response.superFreeSpinReward, response.freespins.totalFreeSpinAmount, token);
                // Must come before TransitionToFreeSpinsAsync, which passes the CurrentFreeSpins
                // written here to the indicator.
                UpdateResponse(response.superFreeSpinReward.freeSpinModeId, response.freespins.totalFreeSpinAmount);
                await TransitionToFreeSpinsAsync(response, token);
            }
            catch
            {
                // propagate so the caller does not continue in a partial state
                throw;
            }
        }

        private void UpdateResponse(int freeSpinModeId, int freeSpinsCount)
        {
            // Mutates the current response in place. Example: freeSpinsCount 10 sets
            // FreeSpins.Count, CurrentFreeSpins and TotalFreeSpins all to 10 and marks the free
            // spins as beginning.
            var spinResponse = _responseProvider.Current;
            spinResponse.FreeSpins.IsBegin = true;
            spinResponse.FreeSpins.Count = freeSpinsCount;
            spinResponse.freeSpinModeId = freeSpinModeId;
            spinResponse.CurrentFreeSpins = spinResponse.FreeSpins.Count;
            spinResponse.TotalFreeSpins = freeSpinsCount;
        }

        public Task StartFreeSpinsAsync(SuperFreeSpinReward reward, int fsCount, CancellationToken token)
        {
            // Only the number of locked icons goes to the popup; TransitionToFreeSpinsAsync places
            // the icons themselves later.
            var lockedIconsCount = reward.lockedIcons.Count;
            var tudaRounds = reward.rounds;
            var freeSpinModeId = reward.freeSpinModeId;
            return _showSuperFreeSpinsPopupController.ShowPopupAsync(lockedIconsCount, tudaRounds, fsCount, freeSpinModeId, token);
        }

        private async Task TransitionToFreeSpinsAsync(Slot379AlbumPickResponse response, CancellationToken token)
        {
            // The reel set is chosen by the album page that granted the reward, keyed by
            // albumPageId in the album reel configuration.
            var reel = _albumReelConfigurationProvider.GetConfiguration().ReelSetById[response.superFreeSpinReward.albumPageId];
            _jackpotPanelController.Update();
            _backgroundController.ShowFreeSpinBackground();
            _indicatorController.UpdateIndicator(_responseProvider.Current.CurrentFreeSpins);
            // The rounds counter starts at round 1 of the reward's rounds.
            _roundsCounterController.Show(1, response.superFreeSpinReward.rounds);

            // When a slot spin response exists, its reels are set as they are; otherwise the
            // start-game response gets the transposed reels, in the other orientation. The generic
            // spin response always gets the untransposed set.
            if (_spinResponseProvider.Current != null)
            {
                _spinResponseProvider.Current.ViewReels = reel;
            }
            else
            {
                _startGameResponseProvider.Current.ViewReels = reel.Transpose();
            }
            _genericSpinResponseProvider.Current.ViewReels = reel;


            // Sticky icons are set first, then walking icons are created and the locked-icon
            // shapes added, each awaited in turn.
            _slot379StickyIconsProvider.SetReSpinsIcons();
            await _walkingIconsController.CreateIconsAsync(token);
            await _freeSpinStickyController.AddSuperFreeSpinsShapes(response.superFreeSpinReward.lockedIcons, token);
        }
    }
}
