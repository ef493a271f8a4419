/*
 * Runs the slot 322 kite bonus as a loop driven by server responses. ProcessNextAsync decides
 * whether this is a restore and, for a restore, shows an overlay and re-adds the sticky icons;
 * otherwise it blinks the kites. It then hands off to PlayKitesAnimations, which requests one
 * round at a time and plays that round through the bonus game controller until a response reports
 * the last round. The last round plays the optional golden dragon sequence, opens the final popup
 * and publishes the finish events. The data provider and the sticky icons controller are called on
 * every round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Overlay;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Slot.Slot322.Config;
using TelmeRia.Slot.Slot.Slot322.Controllers;
using TelmeRia.Slot.Slot.Slot322.Events;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Controller;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Popups;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Provider;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule;
using Monosyne;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using XLog;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus
{
    public class Slot322InGameBonusProcessor : InGameBonusProcessor<Slot322BonusResponse, object, Slot322BonusResult>
    {
        /// <summary>
        /// Pause after each round's icons stick, before the next request: 2000 ms, which is 2 s.
        /// </summary>
        private const int WaitTime = 2000; // time in ms
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot322InGameBonusProcessor));
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot322KiteBonusGameController _bonusGameController;
        private readonly Slot322BonusDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly Slot322StickyIconsController _stickyIconsController;
        private readonly Slot322KitesController _kitesController;
        private readonly Slot322Config _config;
        private readonly ILoadingOverlayController _overlayManager;

        public Slot322InGameBonusProcessor(ISlotRequestFacade requestFacade,
            IGameService gameService,
            IEventAggregator eventAggregator,
            MinigameStartParams startParams,
            CancellationToken slotToken,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot322KiteBonusGameController bonusGameController,
            Slot322BonusDataProvider dataProvider,
            IMachineOpenPopupManager machineOpenPopupManager,
            Slot322StickyIconsController stickyIconsController,
            Slot322KitesController kitesController,
            Slot322Config config,
            ILoadingOverlayController overlayManager
            )
            : base(requestFacade, gameService, eventAggregator, startParams, slotToken)
        {
            _responseProvider = responseProvider;
            _bonusGameController = bonusGameController;
            _dataProvider = dataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _stickyIconsController = stickyIconsController;
            _kitesController = kitesController;
            _config = config;
            _overlayManager = overlayManager;
        }

        public override Task EndAsync()
        {
            Log.Info("Kite Bonus Game Slot322 finished!");
            return Task.CompletedTask;
        }

        /// <summary>
        /// The result returned is the shared Slot322BonusResult.Empty on every path; the player
        /// sees the win through the popup and the events instead.
        /// </summary>
        public override async Task<Slot322BonusResult> ProcessNextAsync(object item)
        {            
            var bonusGameBegins = true;
            var iconsRestored = false;
            
            var result = Slot322BonusResult.Empty;
            
            // The code treats a missing previous spin response as a restore.
            bool isRestore = _responseProvider.Previous == null;
            
            if (StartResponse == null)
            {
                return result;
            }

            // Golden mode is decided once, by whether the config lists the start response's dragon
            // id, and it holds for every round.
            var isGoldenDragon = _config.GoldenDragonIds.Contains(StartResponse.DragonId);
            
            if (isRestore)
            {
                // The invisible overlay with an inactive back button stays up for the whole
                // restored loop, because PlayKitesAnimations runs inside this using block; the
                // overlay is disposed when the loop returns or throws.
                using (_overlayManager.ShowGlobalOverlay(null, OverlaySettings.InvisibleOverlayBackButtonInactive))
                {
                    await _stickyIconsController.AddRestoredStickIconsAsync(CancelToken, "show");
                    return await PlayKitesAnimations(result,  isGoldenDragon, isRestore, iconsRestored, bonusGameBegins);
                }
            }

            // Only a fresh bonus blinks the kites first; the restore path re-adds the sticky icons
            // instead.
            await _kitesController.ShowBlinkKitesAsync(CancelToken);
            
            return await PlayKitesAnimations(result,  isGoldenDragon, isRestore, iconsRestored, bonusGameBegins);
        }

        /// <summary>
        /// Each iteration is one server round: the cancellation checks, the request, then either
        /// the final sequence and exit, or the round's animations followed by a pause. The result
        /// passed in is returned unchanged.
        /// </summary>
        private async Task<Slot322BonusResult> PlayKitesAnimations(
            Slot322BonusResult result,
            bool isGoldenDragon,
            bool isRestore,
            bool iconsRestored,
            bool bonusGameBegins)
        {
            while (true)
            {
                // This check runs before each request, so a cancellation between rounds stops the
                // loop without another server call.
                if (CancelSource.IsCancellationRequested)
                {
                    Log.Info("Cancellation was requested on |CancelSource| Kite Bonus Game Slot322");
                    return result;
                }
                
                var response = await DoRequestAsync(0);
                
                // A null response is handled like a cancelled request: the loop ends quietly, with
                // no final popup and no finish events.
                if (ResponseTokenSource.IsCancellationRequested || response == null)
                {
                    Log.Info("Cancellation was requested on |ResponseTokenSource| Kite Bonus Game Slot322");
                    return result;
                }


                Log.Info($"Bonus game status is {response.bonusState}");

                if (response.IsLast())
                {
                    // The golden sequence plays before the popup. Example: BonusWinAmount 50 and
                    // multiplayer 3 show three large kites, then a popup for 150.
                    await ShowGoldenDragonIfAvailable(response.BonusWinAmount, response.multiplayer, isGoldenDragon);
                    await ShowFinalPopup(response.BonusWinAmount * response.multiplayer, isGoldenDragon);
                    
                    // Neither event is awaited, so the loop breaks without waiting for its
                    // handlers; the cast of totalWin to long drops any fraction.
                    EventAggregator
                        .SendMessageAsync(new Slot322BonusFinishedEvent((long)response.totalWin));
                    
                    EventAggregator
                        .SendMessageAsync(new TelmeRia.Shared.Slot.Events.SlotEvents.BonusExtraWin(response.winType));
                    Log.Info($"Bonus game status is {response.bonusState}");
                    break;
                }

                if (isRestore && StartResponse.KiteBonusRestoreMessage != null)
                {         
                    if (!iconsRestored)
                    {
                        iconsRestored = true;
                    }
                }
                
                // Kite sizes and reward step values are computed on the response before any of
                // this round's animations play.
                _dataProvider.CalculateKiteSize(response);
                _dataProvider.CalculateRewardStepValues(response);

                // Rewards must hold at least one item, or First throws; only the first reward's
                // dragon amount is shown.
                await _bonusGameController.ShowBonusAsync(
                    response.PrizeResult.Rewards.First().DragonAmount,
                    CancelToken);
                
                await _bonusGameController.PlayKitesMovingAnimationAsync(
                    response.PrizeResult,
                    response.PrizeResult.PrizeId,
                    CancelToken,
                    isGoldenDragon);

                await _bonusGameController.ShowPrizeAnimationAsync(CancelToken);

                await _bonusGameController.HideBonusAsync(CancelToken);

                // The icons are stuck only after the bonus view has hidden.
                await _stickyIconsController.StickIconsAsync(response, CancelToken, "show");

                await GameTimer.Wait(WaitTime, cancellationToken: CancelToken);

                if (bonusGameBegins)
                {
                    if (!isRestore)
                    {
                        bonusGameBegins = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Does nothing unless golden mode is on. Otherwise it shows the bonus view in golden
        /// style, flies the golden kites, plays the prize animation and hides the view, in that
        /// order.
        /// </summary>
        private async Task ShowGoldenDragonIfAvailable(
            double dragonAmount,
            int goldenDragons,
            bool isGoldenKite)
        {  
            if (!isGoldenKite)
            {
                return;
            }
            
            await _bonusGameController.ShowBonusAsync(dragonAmount, CancelToken, isGoldenKite);
            
            await _bonusGameController.PlayGoldenKitesMovingAnimationAsync(
                GetGoldenDragonRewards(dragonAmount, goldenDragons), CancelToken);

            await _bonusGameController.ShowPrizeAnimationAsync(CancelToken);

            await _bonusGameController.HideBonusAsync(CancelToken);
        }

        /// <summary>
        /// Builds goldenDragonsNumber large rewards of equal value, each with the running total.
        /// For example, (50, 3) gives values 50, 50, 50 and totals 50, 100, 150. A count of zero or
        /// less gives an empty list.
        /// </summary>
        private List<Bonus322RewardModel> GetGoldenDragonRewards(double dragonAmount, int goldenDragonsNumber)
        {
            var rewards = new List<Bonus322RewardModel>();
            
            double total = 0;

            for (var i = 0; i < goldenDragonsNumber; i++)
            {
                var reward = new Bonus322RewardModel();

                reward.Value = dragonAmount;
                total += reward.Value;
                reward.TotalRewardValue = total;
                reward.Size = Provider.Slot322KiteSize.Large;

                rewards.Add(reward);
            }

            return rewards;
        }

        /// <summary>
        /// The popup always gets level 0 and completes with Unit; the task comes straight from
        /// OpenPopupAsync and the caller awaits it.
        /// </summary>
        private Task ShowFinalPopup(double winAmount, bool isGoldenDragon)
        {
            var dto = new Slot322KiteBonusDto(winAmount, isGoldenDragon,0);

            return _machineOpenPopupManager.OpenPopupAsync<Slot322InGameBonusFinalPopupController, Slot322KiteBonusDto, Unit>(dto, CancelToken);
        }
    }
}
