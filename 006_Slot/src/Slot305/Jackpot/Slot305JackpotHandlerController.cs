/*
 * Works out and presents jackpot wins for one spin of the Slot305 game. For a mode, it cuts the
 * current spin's view reels into one grid per engine of that mode and finds the jackpot icons on
 * them. Each icon is then resolved to a jackpot type and panel amount, shown in a popup and added
 * to the running total win. The communal mega jackpot is handled separately. It is paid only when
 * the spin response carries the communal jackpot feature, and it is shown through the social
 * jackpot item before its popup. Popup data goes through the shared JackpotPopupDataQueue, which
 * is filled before each popup is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot305.Config;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot305.Jackpot
{
    [Obsolete("Do not reuse this controller. Use single worker approach.")]
    internal class Slot305JackpotHandlerController
    {
        /// <summary>
        /// Jackpot id used for the mega jackpot popup; it is passed in rather than looked up from
        /// an icon.
        /// </summary>
        private readonly int _megaJackpotId;
        private readonly IJackpotPanelDataProvider _jackpotPanelDataProvider;
        protected readonly IFramePulse _framePulse;
        private readonly IJackpotPanelController _jackpotPanelController;
        private readonly IJackpotPopupController _jackpotWinPopupController;
        private readonly ISocialJackpotItemController _jackpotItemController;
        protected readonly Slot305JackpotConfig _jackpotConfig;
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly IJackpotTypeToIntegrationMappingConfig _jackpotTypeToIntegrationMapping;
        private readonly GameFeatureManager _featureManager;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        protected readonly IResponseProvider<SpinResponse> _responseProvider;
        protected readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly ISlot305JackpotIconsExtractor _jackpotIconsExtractor;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        protected readonly ISlotSwitcherEngineConfig _switcherConfig;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;

        public Slot305JackpotHandlerController(int megaJackpotId,
            IFramePulse framePulse,
            Slot305JackpotConfig jackpotConfig,
            IMultiEngineReelMapping reelMapping,
            IJackpotTypeToIntegrationMappingConfig jackpotTypeToIntegrationMapping,
            GameFeatureManager featureManager,
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider,
            JackpotIconsProvider jackpotIconsProvider,
            ISlot280TotalWinAnimator totalWinAnimator,
            ISlotSwitcherEngineConfig switcherConfig,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotPopupController jackpotWinPopupController,
            ISlot305JackpotIconsExtractor jackpotIconsExtractor,
            ISocialJackpotItemController jackpotItemController, 
            IJackpotPanelController jackpotPanelController,
            IJackpotPanelDataProvider jackpotPanelDataProvider)
        {
            _megaJackpotId = megaJackpotId;
            _framePulse = framePulse;
            _jackpotConfig = jackpotConfig;
            _reelMapping = reelMapping;
            _jackpotTypeToIntegrationMapping = jackpotTypeToIntegrationMapping;
            _featureManager = featureManager;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _jackpotIconsProvider = jackpotIconsProvider;
            _totalWinAnimator = totalWinAnimator;
            _switcherConfig = switcherConfig;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotWinPopupController = jackpotWinPopupController;
            _jackpotIconsExtractor = jackpotIconsExtractor;
            _jackpotItemController = jackpotItemController;
            _jackpotPanelController = jackpotPanelController;
            _jackpotPanelDataProvider = jackpotPanelDataProvider;
        }

        /// <summary>
        /// Sums price times FeatureValue over every jackpot icon on the mode's engines. Example:
        /// icons priced 100 and 250 with FeatureValue 2 give 700.
        /// </summary>
        public long GetJackpotWinFromIcons(int mode)
        {
            var viewReels = _switcherConfig
                .GetModeEngineIndexes(mode)
                .Select(_ => ExtractViewReelsForEngine(_responseProvider.Current, _))
                .ToList();

            var jackpotIcons = _jackpotIconsExtractor.ExtractJackpotIcons(viewReels);
            return jackpotIcons
                .Sum(_ => _startGameResponseProvider.Response.GetIconPrice(_.DrawableIndex) * _featureManager.FeatureValue);
        }

        /// <summary>
        /// Mega jackpot presence depends only on whether the current response contains the communal
        /// jackpot feature.
        /// </summary>
        private bool IsMegaJackpotWin()
        {
            return _responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE");
        }

        /// <summary>
        /// Returns 0 when the feature is absent, so callers can add the result without checking
        /// first.
        /// </summary>
        public double GetMegaJackpotWin()
        {
            if (!IsMegaJackpotWin())
                return 0;

            return _responseProvider.Current
                .GetSocialJackpotFeature()
                .JackpotWin;
        }

        /// <summary>
        /// Processes the icons in the order the extractor returns them, which is ascending jackpot
        /// id. Each item win is added to winAmount, and the new total is passed to the next item.
        /// Example: winAmount 1000 and a 500 jackpot show 1500 in the total, and the next jackpot
        /// builds on 1500. The final total is returned.
        /// </summary>
        public virtual async Task<double> ProcessJackpotsWinAsync(int mode, double winAmount, int multiplier, CancellationToken token)
        {
            var viewReels = _switcherConfig
                .GetModeEngineIndexes(mode)
                .Select(_ => ExtractViewReelsForEngine(_responseProvider.Current, _))
                .ToList();

            var jackpotIcons = _jackpotIconsExtractor.ExtractJackpotIcons(viewReels);
            foreach (var jackpotIcon in jackpotIcons)
            {
                // Cancellation is checked before each icon, so no new popup starts once the token
                // is cancelled.
                token.ThrowIfCancellationRequested();

                var jackpotId = _jackpotIconsProvider.GetJackpotId(jackpotIcon.DrawableIndex);
                winAmount += await ProcessJackpotAsync(jackpotId, winAmount, multiplier, token).WithCancellation(token);
                await GameTimer.Wait(_jackpotConfig.WinboxUpdateDelay, _framePulse, token);
            }

            return winAmount;
        }

        /// <summary>
        /// Returns winAmount unchanged when there is no mega jackpot. Otherwise it plays the item's
        /// current-win animation before the popup, using the win cast to long.
        /// </summary>
        public async Task<double> ProcessMegaJackpotWinAsync(double winAmount, CancellationToken token)
        {
            if (!IsMegaJackpotWin())
                return winAmount;

            var currentWin = GetMegaJackpotWin();
            await _jackpotItemController.PlayCurrentWinAsync((long)currentWin, token);

            winAmount += await ProcessMegaJackpotAsync(_megaJackpotId, winAmount, token);
            await GameTimer.Wait(_jackpotConfig.WinboxUpdateDelay, _framePulse, token);
            return winAmount;
        }

        /// <summary>
        /// Cuts the engine's part out of the shared ViewReels grid using that engine's reel
        /// mapping.
        /// </summary>
        protected List<List<int>> ExtractViewReelsForEngine(SpinResponse response, int engineIndex)
        {
            return _reelMapping.ReelMappings[engineIndex].ExtractSubViewReels(response.ViewReels);
        }
        
        /// <summary>
        /// Finds the jackpot type by reverse lookup on the type-to-id mapping. First throws when no
        /// entry has this id. The panel amount times the multiplier gives the item win.
        /// </summary>
        protected virtual async Task<double> ProcessJackpotAsync(int jackpotId, double winAmount, int multiplier, CancellationToken token)
        {
            var jackpotType = _jackpotTypeToIntegrationMapping
                .TypeToIdMapping
                .First(p => p.Value == jackpotId)
                .Key;
            var jackpotItemData = _jackpotPanelDataProvider.GetDataForType(jackpotType);
            long itemWinAmount = jackpotItemData.Amount * multiplier;

            // The DTO is queued before ShowPopupAsync is called, since that call receives no data
            // itself.
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(jackpotId, multiplier, itemWinAmount));
            await _jackpotWinPopupController.ShowPopupAsync(token).WithCancellation(token);
            // The total win shown includes this item, while the return value is only the item
            // amount, for the caller to add.
            _totalWinAnimator.UpdateTotalWin(winAmount + itemWinAmount);
            _jackpotPanelController.Update();
            return itemWinAmount;
        }

        /// <summary>
        /// The popup gets the floored amount with multiplier 1, but the total and the return value
        /// use the unfloored amount. Example: 1234.56 shows 1234 in the popup and adds 1234.56.
        /// </summary>
        private async Task<double> ProcessMegaJackpotAsync(int jackpotId, double winAmount, CancellationToken token)
        {
            var itemWinAmount = GetMegaJackpotWin();
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(jackpotId, 1, (long)Math.Floor(itemWinAmount)));

            await _jackpotWinPopupController.ShowPopupAsync(token);
            _totalWinAnimator.UpdateTotalWin(winAmount + itemWinAmount);
            return itemWinAmount;
        }
    }
}
