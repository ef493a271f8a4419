/*
 * Drives the buy-bonus purchase popup from setup to result. Once the remote assets are present it
 * builds the popup, then shows it modally. While it is open the player can step the bet up or
 * down, and the cost text and play button state follow the coin balance. On play it either routes
 * to the out-of-coins flow or charges the cost and hands off to the interaction controller. The
 * controller completes with whether a bonus was bought.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Bets;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Shared.Slot.OutOfCoin;
using TelmeRia.Shared.SlotGame.Balance;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.StagesBase;
using Core;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    public class BuyBonusPurchasePopupController : ControllerWithResultBase<bool>
    {
        private readonly Slots.Common.IGameSession _gameSession;
        private readonly MaasDefaultBetManager _maasDefaultBetManager;
        
        private readonly SlotBalanceController _balanceController;
        private readonly BuyBonusButtonController _bonusButtonController;

        private readonly ISlotOutOfCoinController _slotOutOfCoinController;
        private readonly IDenominationController _denominationController;

        private readonly IStageHolder _stageHolder;
        private readonly IBuyBonusPriceMultiplierProvider _multiplierProvider;
        private readonly IBuyBonusBetManager _buyBonusBetManager;
        private readonly IBuyBonusPurchasePopupBuilderFactory _popupBuilderFactory;
        
        private readonly IBuyBonusPurchasePopupInteractionController _popupInteractionController;
        private readonly IRemoteLazyAssetsCommander _lazyAssetsCommander;
        
        private readonly ISpinStopFooter _spinStopFooter;
        
        /// <summary>
        /// Price of the current bet, recomputed on each read so it follows bet changes. For
        /// example, a multiplier of 100 and a bet of 2,000 give 200,000.
        /// </summary>
        private long Cost => _multiplierProvider.GetMultiplier() * _buyBonusBetManager.CurrentBetValue;
        
        private BuyBonusPurchasePopup _purchasePopup;
        
        /// <summary>
        /// Stays false unless the interaction after a paid purchase returns true. OnStart completes
        /// with this value after the popup closes.
        /// </summary>
        private bool _hasBought;

        /// <summary>
        /// Held for the whole play-click handler, so the purchase steps run under one lock.
        /// </summary>
        private readonly LockWithCancellation _spinHandlerLock = new LockWithCancellation();

        private XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(BuyBonusPurchasePopupController));

        public BuyBonusPurchasePopupController(IStageHolder stageHolder, Slots.Common.IGameSession gameSession, MaasDefaultBetManager maasDefaultBetManager, SlotBalanceController balanceController, 
            BuyBonusButtonController bonusButtonController, ISlotOutOfCoinController slotOutOfCoinController, IDenominationController denominationController, 
            IBuyBonusPriceMultiplierProvider multiplierProvider, IBuyBonusBetManager buyBonusBetManager, IBuyBonusPurchasePopupBuilderFactory popupBuilderFactory,
            IBuyBonusPurchasePopupInteractionController popupInteractionController, IRemoteLazyAssetsCommander lazyAssetsCommander, ISpinStopFooter spinStopFooter)
        {
            _gameSession = gameSession;
            _maasDefaultBetManager = maasDefaultBetManager;
            
            _balanceController = balanceController;
            _bonusButtonController = bonusButtonController;
            
            _slotOutOfCoinController = slotOutOfCoinController;
            _denominationController = denominationController;
            
            _stageHolder = stageHolder;
            _multiplierProvider = multiplierProvider;
            _buyBonusBetManager = buyBonusBetManager;
            _popupBuilderFactory = popupBuilderFactory;
            
            _popupInteractionController = popupInteractionController;
            _lazyAssetsCommander = lazyAssetsCommander;

            _spinStopFooter = spinStopFooter;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // Without the downloaded assets the popup is never built. _purchasePopup then
                // stays null and OnStart shows nothing.
                var hasAssets = await _lazyAssetsCommander.IsAvailableResource<BuyBonusPurchasePopup>(RemoteAssetsType.BuyBonus);
                if (!hasAssets)
                {
                    Log.Error("Buy Bonus assets is not downloaded");
                    return;
                }

                // The bet refresh and the popup build start together and are awaited afterwards.
                // Both finish before events are wired and the first bet is shown.
                var betsUpdateTask = _buyBonusBetManager.UpdateAsync(DisposeToken);
                var popupFactoryTask = _popupBuilderFactory.Create<BuyBonusPurchasePopup>()
                    .WithBonusItems((p, c) => p.AddBonusItems(c))
                    .WithText((p, c) => p.AddText(c))
                    .BuildAsync(DisposeToken);
                
                await betsUpdateTask;
                _purchasePopup = await popupFactoryTask;
                Subscribe();
                SetBetValue(_buyBonusBetManager.CurrentBetValue);
                // Denomination setup is deferred until the popup opens. It then reads the current
                // coins and sets the play button state.
                _purchasePopup.OnOpened += InitializeDenomination;
            }
            catch (OperationCanceledException) {}
        }

        protected override async void OnStart()
        {
            base.OnStart();
            if (_purchasePopup == null) return;
            
            var stage = _stageHolder.CurrentStage;
            // Waits until the modal popup closes by any route; only then is _hasBought final.
            await stage.Screen.ShowModalPopupV3Async(_purchasePopup, stage.StageCancellationToken);

            Complete(_hasBought);
        }

        /// <summary>
        /// Handler for CrossedDenomination. When the balance is enough, the play button is put in
        /// its up state; otherwise it is dimmed.
        /// </summary>
        private void SetPlayBonusButtonState(bool isBalanceEnough)
        {
            if (isBalanceEnough)
            {
                _purchasePopup.BtnPlay_Up();
            }
            else
            {
                _purchasePopup.BtnPlayDim();
            }
        }

        private void IncreaseButtonPressed()
        {
            _buyBonusBetManager.IncreaseBet();
            SetBetValue(_buyBonusBetManager.CurrentBetValue);
            // After each bet step the denomination state is refreshed with the new Cost.
            _denominationController.UpdateDenominationState(Cost);
        }

        private void DecreaseButtonPressed()
        {
            _buyBonusBetManager.DecreaseBet();
            SetBetValue(_buyBonusBetManager.CurrentBetValue);
            _denominationController.UpdateDenominationState(Cost);
        }

        private void SetBetValue(long betValue)
        {
            _purchasePopup.SetBetValue(betValue);
            // Both texts come from one bet: the bet itself, and the cost (multiplier times bet)
            // shown in the coins line.
            _purchasePopup.SetCoinsValue(_multiplierProvider.GetMultiplier() * betValue);
        }

        private async void PlayBonusButtonClicked()
        {
            try
            {
                // The whole purchase runs inside the lock, which is taken with the Drop execute
                // type.
                using (await _spinHandlerLock.ExecuteWithCancellationAsync(ExecuteLockType.Drop))
                {
                    // When the denomination controller reports it disabled, no purchase happens.
                    // The popup closes, the bonus button is disabled during the out-of-coins flow
                    // and enabled again after it, and _hasBought stays false.
                    if (!_denominationController.IsDenominationEnabled)
                    {
                        _purchasePopup.Close();
                        _bonusButtonController.SetAvailability(false);
                        await _slotOutOfCoinController.RaiseOutOfCoinsAsync();
                        _bonusButtonController.SetAvailability(true);
                        return;
                    }     

                    // Once buying starts, the close button and the bet and play events are
                    // unhooked, so the bet and cost cannot change during the purchase and this
                    // handler cannot run again.
                    _purchasePopup.UnsubscribeCloseButtonClicked();
                    Unsubscribe();
                    
                    // The balance controller receives the negative cost before the interaction
                    // begins. The cost uses the bet that is current at this point.
                    _balanceController.UpdateBalance(-Cost);
                    _hasBought = await _popupInteractionController.InteractAsync(_buyBonusBetManager.CurrentBetValue, DisposeToken);
                    // After the interaction, the default bet manager is marked buy-bonus active
                    // with the chosen bet, and the footer shows that bet as the total bet.
                    _maasDefaultBetManager.IsBuyBonusFeatureActive = true;
                    _maasDefaultBetManager.SetBuyBonusFeatureBetValue(_buyBonusBetManager.CurrentBetValue);
                    _spinStopFooter.SetTotalBet(_buyBonusBetManager.CurrentBetValue);
                    
                    _purchasePopup.Close();
                }
            }
            catch (OperationCanceledException) {}
            catch (Exception ex)
            {
                // Other failures are logged and the popup is closed if it exists, which lets
                // OnStart stop waiting and complete.
                const string e = nameof(BuyBonusPurchasePopupController) + "." + nameof(PlayBonusButtonClicked) + ": " + "Fail to buy bonus";
                Log.Error(e, ex);
                _purchasePopup?.Close();
            }
        }

        /// <summary>
        /// Runs on each OnOpened. It seeds the denomination controller with the player's current
        /// coins, then evaluates Cost so the play button starts in the matching state.
        /// </summary>
        private void InitializeDenomination()
        {
            _denominationController.CrossedDenomination += SetPlayBonusButtonState;
            _denominationController.SetDenominationBetValue(_gameSession.CurrentCoins);
            _denominationController.UpdateDenominationState(Cost);
        }

        private void Subscribe()
        {
            _purchasePopup.IncreaseButtonPressed += IncreaseButtonPressed;
            _purchasePopup.DecreaseButtonPressed += DecreaseButtonPressed;
            _purchasePopup.PlayButtonClick += PlayBonusButtonClicked;
        }

        private void Unsubscribe()
        {
            _purchasePopup.IncreaseButtonPressed -= IncreaseButtonPressed;
            _purchasePopup.DecreaseButtonPressed -= DecreaseButtonPressed;
            _purchasePopup.PlayButtonClick -= PlayBonusButtonClicked;
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Unhooks the denomination handler and disposes the interaction controller even when no
        /// popup was built. The popup's events are removed and the popup is disposed last.
        /// </summary>
        protected override void OnDispose()
        {
            _denominationController.CrossedDenomination -= SetPlayBonusButtonState;
            _popupInteractionController.Dispose();
            
            if (_purchasePopup == null) return;
            
            _purchasePopup.OnOpened -= InitializeDenomination;
            _purchasePopup.PlayButtonClick -= PlayBonusButtonClicked;
            _purchasePopup.IncreaseButtonPressed -= IncreaseButtonPressed;
            _purchasePopup.DecreaseButtonPressed -= DecreaseButtonPressed;
                
            _purchasePopup.Dispose();
        }
    }
}
