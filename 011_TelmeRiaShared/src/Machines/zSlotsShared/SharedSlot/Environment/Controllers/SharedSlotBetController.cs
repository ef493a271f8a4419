/*
 * Keeps the slot's selected bet in step with the bet list from the bet service, the footer buttons
 * and the SDK. Each footer press changes the value in the feature manager, broadcasts BetChanged,
 * then calls RefreshBet, which writes bet, total and max to the footer, stores the current bet's
 * token on the bet service, tells the SDK, and re-evaluates the bet buttons. New bet lists arrive
 * through BetsUpdated and WagerChanged and are cached in _betsDto, which every token lookup and
 * TrySetCurrentBet read, so a list must be cached before those run. Free-spin and respin features
 * reported by the SDK pin the bet to the feature's bet, and the list is fetched again when the
 * feature finishes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Managers.BetsData;
using TelmeRia.Shared.SharedSlot.Bets;
using TelmeRia.Shared.SharedSlot.Environment.Footer;
using TelmeRia.Shared.SharedSlot.Environment.Legacy;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using TelmeRia.Slot.Events.BetEvents;
using Monosyne.Ext;
using XLog;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotBetController : ControllerBase
    {
        private readonly TelmeRia.Shared.SharedSlot.Sdk.SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotSpinStateProvider _sharedSlotSpinStateProvider;
        private readonly ISharedSlotBetService _sharedSlotBetService;
        private readonly SharedSlotBetFeatureManager _gameFeatureManager;
        private readonly TelmeRia.Shared.SharedSlot.Environment.Footer.SharedSlotBottomPanelController _footer;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Reads straight from the feature manager, so token lookups always use whatever value the
        /// manager holds at that moment.
        /// </summary>
        public long CurrentBet => _gameFeatureManager.FeatureValue;

        /// <summary>
        /// Last bet list received or fetched; keys are bet values as decimal strings and each value
        /// carries the token sent for that bet.
        /// </summary>
        private MaasBetDto _betsDto;
        /// <summary>
        /// Cleared after the first wager change, so only that first change also pushes the bet data
        /// directly into the feature manager.
        /// </summary>
        private bool _firstWagerSelection = true;

        public SharedSlotBetController(
            TelmeRia.Shared.SharedSlot.Sdk.SharedSlotSdkWrapper sharedSlotSdkWrapper,
            SharedSlotSpinStateProvider sharedSlotSpinStateProvider,
            ISharedSlotBetService sharedSlotBetService,
            SharedSlotBetFeatureManager gameFeatureManager, 
            TelmeRia.Shared.SharedSlot.Environment.Footer.SharedSlotBottomPanelController footer,
            IEventAggregator eventAggregator)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _sharedSlotSpinStateProvider = sharedSlotSpinStateProvider;
            _sharedSlotBetService = sharedSlotBetService;
            _gameFeatureManager = gameFeatureManager;
            _footer = footer;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Hooks bet-service, footer, spin-state and SDK events; OnStop removes the same set, and
        /// OnDispose does nothing.
        /// </summary>
        protected override Task OnInitializeAsync()
        {
            _sharedSlotBetService.BetsUpdated += OnBetsUpdated;
            _sharedSlotBetService.WagerChanged += OnWagerChanged;

            _footer.BetIncreaseButtonPress += OnBetIncreaseButtonPress;
            _footer.BetIncreaseLongButtonPress += OnBetIncreaseLongButtonPress;
            _footer.BetDecreaseButtonPress += OnBetDecreaseButtonPress;
            _footer.BetDecreaseLongButtonPress += OnBetDecreaseLongButtonPress;
            _footer.MaxBetButtonPress += OnMaxBetButtonPress;

            _sharedSlotSpinStateProvider.SpinStateChanged += UpdateButtonsState;
            _sharedSlotSpinStateProvider.FreeSpinsStarted += DisableBetButtons;

            // SDK topic subscriptions are made only once the machine reports itself initialized.
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;

            return Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "REELS_FEATURE_RESTORED", OnFreeSpinsRestored);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "REELS_FEATURE_STARTED", OnFreeSpinsStarted);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "REELS_FEATURE_FINISHED", OnFreeSpinsEnded);
        }

        /// <summary>
        /// A restored feature pins the bet the same way a newly started one does, so a resumed
        /// session shows the feature's bet.
        /// </summary>
        private void OnFreeSpinsRestored(string jsonData)
        {
            var dto = JsonConvert.DeserializeObject<ReelsFeatureRestoredDto>(jsonData);
            // Features other than free spins or respins leave the bet alone.
            if (dto.IsFreeSpinsOrRespins())
            {
                TrySetCurrentBet(dto.bet);
            }
        }

        private void OnFreeSpinsStarted(string jsonData)
        {
            var dto = JsonConvert.DeserializeObject<ReelsFeatureStartedDto>(jsonData);
            if (dto.IsFreeSpinsOrRespins())
            {
                TrySetCurrentBet(dto.bet);
            }
        }

        /// <summary>
        /// OnBetsUpdated drops list updates while free spins are active, so the list is fetched
        /// again once free spins or respins end.
        /// </summary>
        private async void OnFreeSpinsEnded(string jsonData)
        {
            var dto = JsonConvert.DeserializeObject<ReelsFeatureDto>(jsonData);
            if (dto.IsFreeSpinsOrRespins())
            {
                await RefreshBetsAsync();
            }
        }

        /// <summary>
        /// Only replaces the cached list; RefreshBetsAsync then pushes it to the footer and resends
        /// the token.
        /// </summary>
        private async Task ResetBetsAsync()
        {
            _betsDto = await _sharedSlotBetService.GetBetsAsync();
        }

        public async Task RefreshBetsAsync()
        {
            await ResetBetsAsync();
            RefreshBet();
        }

        /// <summary>
        /// With keys "100" and "200", a bet of 200 is in the list, so the manager snaps to it and
        /// its token is sent; a bet of 150 is not, so the manager restores its free-spin bet and
        /// the footer shows 150 as both bet and total, with no token change. Every key must parse
        /// as a long for the check to succeed.
        /// </summary>
        private void TrySetCurrentBet(long bet)
        {
            if (_betsDto.Bets.Keys.Select(long.Parse).ToArray().Contains(bet))
            {
                _gameFeatureManager.SetClosestBet(bet, BetUpdateSource.Other);
                SetBets();
                SetBetToken(bet);
            }
            else
            {
                _gameFeatureManager.RestoreFreeSpinsBet();
                _footer.Footer.SetBet(bet);
                _footer.Footer.SetTotalBet(bet);
            }
        }

        /// <summary>
        /// Acts only when the balance cannot cover a spin; FixFeature decides the new bet, which is
        /// then broadcast and shown.
        /// </summary>
        public void TryAdjustBet()
        {
            if (!_gameFeatureManager.IsBalanceEnoughForSpin())
            {
                _gameFeatureManager.FixFeature();
                SendBetChangedEvent();
                RefreshBet();
            }
        }

        private void SendBetChangedEvent()
        {
            // Bet and total are taken after the manager has changed them, so listeners see the new
            // values.
            _eventAggregator.SendMessage(new BetChanged(_gameFeatureManager.FeatureValue, _gameFeatureManager.TotalFeatureValue, BetUpdateSource.Other, false));
        }

        private void OnBetIncreaseButtonPress()
        {
            _gameFeatureManager.IncreaseFeature();
            SendBetChangedEvent();
            RefreshBet();
        }

        /// <summary>
        /// A long press on increase jumps straight to the maximum instead of stepping.
        /// </summary>
        private void OnBetIncreaseLongButtonPress()
        {
            _gameFeatureManager.SetMaxFeature();
            SendBetChangedEvent();
            RefreshBet();
        }

        private void OnBetDecreaseButtonPress()
        {
            _gameFeatureManager.DecreaseFeature();
            SendBetChangedEvent();
            RefreshBet();
        }

        /// <summary>
        /// A long press on decrease passes 1 to SetFeatureValue instead of stepping down.
        /// </summary>
        private void OnBetDecreaseLongButtonPress()
        {
            _gameFeatureManager.SetFeatureValue(1);
            SendBetChangedEvent();
            RefreshBet();
        }

        /// <summary>
        /// The max button toggles: if the total is already at or above the maximum it returns to
        /// the previous bet when one exists, otherwise it sets the maximum. RefreshBet runs in
        /// every case, so the footer is re-synced even when nothing changed.
        /// </summary>
        private void OnMaxBetButtonPress()
        {
            if (_gameFeatureManager.TotalFeatureValue >= _gameFeatureManager.MaxFeatureValue)
            {
                if (_gameFeatureManager.TryGetPreviousBet(out _, out _))
                {
                    _gameFeatureManager.SetPreviousFeatureValue();
                    SendBetChangedEvent();
                }
            }
            else
            {
                _gameFeatureManager.SetMaxFeature();
                SendBetChangedEvent();
            }

            RefreshBet();
        }

        /// <summary>
        /// During free spins the update is dropped entirely, so the pinned feature bet and its
        /// cached list stay in place.
        /// </summary>
        private void OnBetsUpdated(MaasBetDto betsDto)
        {
            if (_gameFeatureManager.FreeSpinsSkuActive || _sharedSlotSpinStateProvider.IsFreeSpins)
            {
                return;
            }

            _betsDto = betsDto;
            UpdateFeatureManager(betsDto);
            RefreshBet();
        }

        private void UpdateFeatureManager(MaasBetDto bets)
        {
            // The new list reaches listeners as a BetUpdateEvent tagged LevelUp.
            var betUpdateEvent = new BetUpdateEvent(ConvertToBetData(bets), BetUpdateSource.LevelUp);
            _eventAggregator.SendMessage(betUpdateEvent);
        }

        /// <summary>
        /// Ids are assigned from 0 in the dictionary's enumeration order: keys "100" and "200"
        /// become models with ids 0 and 1 and values 100 and 200, alongside the higher and original
        /// max bets.
        /// </summary>
        private BetsInfoData ConvertToBetData(MaasBetDto bets)
        {
            var betId = 0;
            return new BetsInfoData(
                bets.Bets.Select(
                    b => new TelmeRia.Core.ReelNetAPI.GameFeatureModel
                    {
                        Value = long.Parse(b.Key),
                        Id = betId++,
                        Type = TelmeRia.Core.ReelNetAPI.GameFeatureType.Bet
                    }).ToList(),
                new DynamicMaxBetData(bets.HigherMaxBet, bets.OriginalMaxBet)
            );
        }

        /// <summary>
        /// Buttons are disabled first. The bet index is read before the new list is applied and
        /// restored afterwards, so a player at index 2 of the old wager's list lands on index 2 of
        /// the new one.
        /// </summary>
        private void OnWagerChanged(MaasBetDto betsDto)
        {
            DisableBetButtons();
            
            var currentBetIndex = _gameFeatureManager.GetBetIndex();
            _betsDto = betsDto;
            UpdateFeatureManager(betsDto);

            if (_firstWagerSelection)
            {
                var betData = ConvertToBetData(betsDto);
                _gameFeatureManager.UpdateGameFeatures(betData, BetUpdateSource.LevelUp);
                _firstWagerSelection = false;
            }
            
            _gameFeatureManager.SetBetIndex(currentBetIndex);
            RefreshBet();
        }

        /// <summary>
        /// Bet buttons are enabled only when a spin can start and neither auto spins nor free spins
        /// are running; FreeSpinsStarted disables them directly.
        /// </summary>
        private void UpdateButtonsState(SharedSlotSpinState newState)
        {
            if (_sharedSlotSpinStateProvider.CanSpin() && !_sharedSlotSpinStateProvider.IsAutoSpins &&
                !_sharedSlotSpinStateProvider.IsFreeSpins)
            {
                EnableBetButtons();
            }
            else
            {
                DisableBetButtons();
            }
        }

        private void EnableBetButtons()
        {
            _footer.Footer.SlotFooter.BetDecreaseButton_Upbigbet();
            _footer.Footer.SlotFooter.BetButton_Upbigbet();
        }

        private void DisableBetButtons()
        {
            _footer.Footer.SlotFooter.BetButton_Disbigbet();
            _footer.Footer.SlotFooter.BetDecreaseButton_Disbigbet();
        }

        /// <summary>
        /// Footer values are written first, then the token, then button states are recomputed from
        /// the provider's current state.
        /// </summary>
        private void RefreshBet()
        {
            SetBets();
            RefreshBetToken();
            UpdateButtonsState(_sharedSlotSpinStateProvider.CurrentState);
        }

        private void SetBets()
        {
            _footer.Footer.SetBet(_gameFeatureManager.FeatureValue);
            _footer.Footer.SetTotalBet(_gameFeatureManager.TotalFeatureValue);
            _footer.Footer.SetMaxBetValue(_gameFeatureManager.MaxFeatureValue);
        }

        /// <summary>
        /// Uses the value passed in rather than CurrentBet; if the list has no such key, the miss
        /// is only logged and the token and SDK are left unchanged.
        /// </summary>
        private void SetBetToken(long betValue)
        {
            if (_betsDto.Bets.ContainsKey(betValue.ToString()))
            {
                var betEntry = _betsDto.Bets.First(x => x.Key == betValue.ToString());
                _sharedSlotBetService.BetToken = betEntry.Value.Token;
                NotifySdk();
            }
            else
            {
                Log.Debug($"SetBetToken - Issue with setting bet token, current bet {CurrentBet} and bets {_betsDto.Bets.ToList()}");
            }
        }

        /// <summary>
        /// Same lookup as SetBetToken but keyed on CurrentBet, the value after the manager's latest
        /// change.
        /// </summary>
        private void RefreshBetToken()
        {
            if (_betsDto.Bets.ContainsKey(CurrentBet.ToString()))
            {
                var betEntry = _betsDto.Bets.First(x => x.Key == CurrentBet.ToString());
                _sharedSlotBetService.BetToken = betEntry.Value.Token;
                NotifySdk();
            }
            else
            {
                Log.Debug($"RefreshBetToken - Issue with refreshing bet token, current bet {CurrentBet} and bets {_betsDto.Bets.ToList()}");
            }
        }

        /// <summary>
        /// Runs after the token has been stored, so UpdateBet is called with the new token already
        /// set on the bet service.
        /// </summary>
        private void NotifySdk()
        {
            Log.Info($"Bet changed: {_sharedSlotBetService.BetToken}");
            _sharedSlotSdkWrapper.UpdateBet();
        }

        protected override void OnStop()
        {
            _sharedSlotBetService.BetsUpdated -= OnBetsUpdated;
            _sharedSlotBetService.WagerChanged -= OnWagerChanged;
            
            _footer.BetIncreaseButtonPress -= OnBetIncreaseButtonPress;
            _footer.BetIncreaseLongButtonPress -= OnBetIncreaseLongButtonPress;
            _footer.BetDecreaseButtonPress -= OnBetDecreaseButtonPress;
            _footer.BetDecreaseLongButtonPress -= OnBetDecreaseLongButtonPress;
            _footer.MaxBetButtonPress -= OnMaxBetButtonPress;

            _sharedSlotSpinStateProvider.SpinStateChanged -= UpdateButtonsState;
            _sharedSlotSpinStateProvider.FreeSpinsStarted -= DisableBetButtons;

            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
        }

        protected override void OnDispose()
        {
        }
    }
}
