/*
 * Chooses which social jackpot prize pool applies to the player's bet, and exposes that pool's
 * index, minimum bet and amount. At max bet, meaning the total feature value has reached
 * MinMaxBet, the pool flagged highest is chosen. Otherwise it is the pool whose bet range contains
 * the display bet: the average bet last received from Slot382AverageBetUpdateEvent when that is
 * positive, and the current bet when it is not. The instance registers itself as a listener when
 * constructed and unregisters on Dispose. A failed lookup logs a feature error, opens an error
 * popup without awaiting it and yields null, so the public values fall back to 0.
 */
using System;
using System.Linq;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic;
using TelmeRia.Slot.Slot.Slot382.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API.Model.SocialJackpot;
using Slots.Common.BlockingAction;
using Slots.Common.Machines.SocialJackpot.PoolInfo;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    public class Slot382SocialJackpotMaxBetLogicProvider : ISocialJackpotMaxBetLogicProvider, IDisposable, IListener<Slot382AverageBetUpdateEvent>
    {
        private readonly IStageHolder _stageHolder;
        private readonly GameFeatureManager _betManager;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ISocialJackpotDataProvider _dataProvider;
        private readonly IFeaturesErrorsEventStream _errorsEventStream;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Zero until the first average-bet event arrives, and while it is zero the lookups use the
        /// current bet instead.
        /// </summary>
        private long _averageBetValue;

        private long Bet => _betManager.TotalFeatureValue;
        /// <summary>
        /// Once the bet reaches this threshold, pool selection ignores bet ranges and picks the
        /// highest pool.
        /// </summary>
        private bool IsMaxBet => Bet >= _betManager.MinMaxBet;
        
        /// <summary>
        /// Each of these reads runs a fresh lookup, so a failed lookup logs an error and opens a
        /// popup once per property read.
        /// </summary>
        public int CurrentPoolIndex => GetCurrentPoolInfo()?.PoolIndex ?? 0;
        public double CurrentPoolBet => GetCurrentPoolInfo()?.BetRange?.MinBet ?? 0;
        public double CurrentPoolAmount => GetCurrentPoolInfo()?.Amount ?? 0;

        public double GetPoolBet(int poolIndex)
        {
            // Zero when no pool has this index, and by then the lookup has already logged the
            // error and shown the popup.
            var betRange = GetPoolInfo(poolIndex)?.BetRange;
            return betRange?.MinBet ?? 0;
        }

        public Slot382SocialJackpotMaxBetLogicProvider(IStageHolder stageHolder,
                                                       GameFeatureManager betManager,
                                                       IMachineOpenPopupManager popupManager,
                                                       ISocialJackpotDataProvider dataProvider,
                                                       IFeaturesErrorsEventStream errorsEventStream,
                                                       IEventAggregator eventAggregator)
        {
            _stageHolder = stageHolder;
            _betManager = betManager;
            _popupManager = popupManager;
            _dataProvider = dataProvider;
            _errorsEventStream = errorsEventStream;
            _eventAggregator = eventAggregator;

            _eventAggregator!.AddListener(this);
        }
        
        public void Handle(Slot382AverageBetUpdateEvent message)
        {
            _averageBetValue = message.AverageBet;
        }

        private ISocialJackpotPrizePoolInfo GetPoolInfo(int poolIndex)
        {
            // Matches by index; if several pools share an index, the first one wins.
            var poolInfo = _dataProvider.PrizePools.FirstOrDefault(x => x.PoolIndex == poolIndex);
            if (poolInfo != null)
            {
                return poolInfo;
            }

            var errorMessage = $"GetPoolInfo(): Unable to find pool with index. Index = {poolIndex}";
            
            LogError(errorMessage);

            ShowErrorPopup();

            return poolInfo;
        }

        private ISocialJackpotPrizePoolInfo GetCurrentPoolInfo()
        {
            // Example: with an average bet of 500 and a current bet of 1000, pools are matched
            // against 500; before any event arrives, they are matched against 1000.
            var displayBet = _averageBetValue > 0 ? _averageBetValue : Bet;
            // At max bet the bet ranges are ignored: if MinMaxBet is 5000 and the bet is 5000, the
            // pool flagged highest is returned even when another pool's range also contains the
            // bet.
            var poolInfo = _dataProvider.PrizePools.FirstOrDefault(x => IsMaxBet ? x.IsHighestPool : x.BetRange.IsInRange(displayBet));

            if (poolInfo != null)
            {
                return poolInfo;
            }
            
            var errorMessage = $"GetCurrentPoolInfo(): Unable to find pool for bet. Bet = {displayBet}, IsMaxBet = {IsMaxBet}";
            
            LogError(errorMessage);
            
            ShowErrorPopup();

            return poolInfo;
        }

        /// <summary>
        /// The lookups start this without awaiting it, so the caller gets null back before the
        /// popup opens. If the current stage's token is cancelled, the exception is swallowed.
        /// </summary>
        private async void ShowErrorPopup()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                    Unit.Nothing, token,
                    BlockingActionCommandType.PriorityPopup, true, BlockingActionSource.Feature);
            }
            catch (OperationCanceledException)
            {}
        }

        private void LogError(string message)
        {
            _errorsEventStream.LogFeatureError(GameErrorsEventType.SocialJackpot, message, null);
        }

        /// <summary>
        /// Sets amount to the pool's amount only when poolInfo is the pool the current bet selects,
        /// using the same max-bet and range rules as GetCurrentPoolInfo. Otherwise amount keeps the
        /// caller's value.
        /// </summary>
        public void UpdateAmount(ISocialJackpotPrizePoolInfo poolInfo, ref double amount)
        {
            // Here any nonzero average bet is used, not only a positive one.
            var displayBet = _averageBetValue != 0 ? _averageBetValue : Bet;

            if (IsMaxBet)
            {
                if (poolInfo.IsHighestPool)
                {
                    amount = poolInfo.Amount;
                }
                
                // At max bet, a pool that is not the highest leaves amount untouched, even if its
                // range contains the bet.
                return;
            }

            if (poolInfo.BetRange.IsInRange(displayBet))
            {
                amount = poolInfo.Amount;
            }
        }

        public void Dispose() => _eventAggregator?.RemoveListener(this);
    }
}
