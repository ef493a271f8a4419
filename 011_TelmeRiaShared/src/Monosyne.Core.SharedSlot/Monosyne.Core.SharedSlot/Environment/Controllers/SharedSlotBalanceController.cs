/*
 * Keeps the player's coin balance in the game session in step with a shared slot machine. After
 * the machine initializes, it listens to SDK spin events. A spin start charges the current bet, a
 * balance transaction stores the win delta, and transaction or reward-cycle events apply any
 * stored delta, each change being raised through Updated. Server balance messages and level-up
 * rewards update the session's server balance. While free spins run, deltas and server balances
 * are held back and applied when the provider raises FreeSpinsEnded.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Environment.Messaging.Data;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using TelmeRia.Shared.SlotGame.Balance;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotBalanceController 
        : ControllerBase,
        ISlotBalance,
        IListener<BalanceUpdateEvent>,
        IListener<UserLevelMessagingUpdateEvent>
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotSpinStateProvider _sharedSlotSpinStateProvider;
        private readonly SharedSlotBetController _sharedSlotBetController;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;
        /// <summary>
        /// Pending win delta from the latest balance transaction. It is zero after being applied,
        /// and each new transaction replaces it rather than adding to it.
        /// </summary>
        private long _delta;
        /// <summary>
        /// Server balance received during free spins, written to the session when they end; zero
        /// means nothing is pending.
        /// </summary>
        private long _cachedBalance;
        /// <summary>
        /// Makes the first server balance message always write through, even during free spins.
        /// </summary>
        private bool _firstUpdate = true;

        public SharedSlotBalanceController(
            IEventAggregator eventAggregator,
            IGameSession gameSession,
            SharedSlotSdkWrapper sharedSlotSdkWrapper,
            SharedSlotSpinStateProvider sharedSlotSpinStateProvider,
            SharedSlotBetController sharedSlotBetController)
        {
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _sharedSlotSpinStateProvider = sharedSlotSpinStateProvider;
            _sharedSlotBetController = sharedSlotBetController;
            // Seeds the server balance from the session's current coins until a server message
            // arrives.
            _gameSession.ServerBalance.Update(_gameSession.CurrentCoins);
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
            _sharedSlotSpinStateProvider.FreeSpinsEnded += OnFreeSpinsEnded;
        }

        protected override Task OnInitializeAsync()
        {
            return Task.CompletedTask;
        }
        
        private void OnMachineInitialized()
        {
            // Listening and SDK subscriptions start only after the machine is initialized.
            _eventAggregator.AddListener(this);
            Subscribe();
        }

        private void Subscribe()
        {
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "SPIN_REELS_STARTED", OnSpinStarted);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "SPIN_REWARD_CYCLE_FINISHED", OnBalanceUpdate);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "BALANCE_TRANSACTION_SENT", OnBalanceTransactionSent);
        }

        private void OnBalanceTransactionSent(string jsonData)
        {
            BalanceTransactionDto dto = JsonConvert.DeserializeObject<BalanceTransactionDto>(jsonData);

            // On a failed parse, TryParse sets the delta to 0, which discards any delta still
            // pending.
            if (!long.TryParse(dto.balanceWinDelta, out _delta))
            {
                return;
            }
            
            // During free spins the delta stays pending until OnFreeSpinsEnded applies it.
            if (_sharedSlotSpinStateProvider.IsFreeSpins)
            {
                return;
            }
            
            SyncBalance();
        }

        private void OnSpinStarted(string jsonData)
        {
            if (_sharedSlotSpinStateProvider.IsFreeSpins)
            {
                return;
            }
            // Applies any pending delta before the bet is charged. Example: with a pending delta
            // of 0 and a bet of 100, Updated fires with 0 and then with -100.
            SyncBalance();
            UpdateBalance(-_sharedSlotBetController.CurrentBet);
        }

        private void OnBalanceUpdate(string jsonData)
        {
            if (_sharedSlotSpinStateProvider.IsFreeSpins)
            {
                return;
            }
            
            // Applies whatever delta is still pending; if OnBalanceTransactionSent already synced
            // it, this applies 0.
            SyncBalance();
        }

        public event Action<long> Updated;

        private void SyncBalance()
        {
            UpdateBalance(_delta);
            // Reset so that the next sync does not apply the same win twice.
            _delta = 0;
        }

        private void UpdateBalance(long value)
        {
            _gameSession.AddToCoinsFromSlot(value);
            // Listeners receive the change, not the new total.
            Updated?.Invoke(value);
        }

        private void OnFreeSpinsEnded()
        {
            // A cached value is written only if it is positive.
            if (_cachedBalance > 0)
            {
                _gameSession.ServerBalance.Update(_cachedBalance);
                _cachedBalance = 0;
            }
            
            // Applies the win delta that was held back during free spins.
            SyncBalance();
        }

        public void Handle(BalanceUpdateEvent message)
        {
            if (_firstUpdate)
            {
                _gameSession.ServerBalance.Update(message.BalanceInCoins);
                _firstUpdate = false;
            }
            // During free spins the value is cached instead, so the first message is both written
            // and cached.
            if (_sharedSlotSpinStateProvider.IsFreeSpins)
            {
                _cachedBalance = message.BalanceInCoins;
                return;
            }
            _gameSession.ServerBalance.Update(message.BalanceInCoins);
            _cachedBalance = 0;
        }

        public void Handle(UserLevelMessagingUpdateEvent message)
        {
            // A missing link in the chain yields 0, which is ignored like any non-positive
            // balance.
            var newBalance = message.LevelUpdate?.LevelUpdateRewards?.UserCoinsBalance ?? 0L;
            if (newBalance <= 0) return;

            if (_sharedSlotSpinStateProvider.IsFreeSpins)
            {
                _cachedBalance = newBalance;
                return;
            }
            _gameSession.ServerBalance.Update(newBalance);
        }

        protected override void OnStop()
        {
            _eventAggregator.RemoveListener(this);
            // Also detaches the handlers attached in the constructor, so OnDispose has nothing
            // left to release.
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
            _sharedSlotSpinStateProvider.FreeSpinsEnded -= OnFreeSpinsEnded;
        }

        protected override void OnDispose()
        {
        }
    }
}
