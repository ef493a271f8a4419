using System;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Shared.SharedSlot.Environment.Legacy
{
    /// <summary>
    /// The bets of a shared slot: one line, the bets the machine sends (GameFeatureType.Bet), and a free-spins sku
    /// that plays at a bet of its own while it lasts.
    /// </summary>
    public class SharedSlotBetFeatureManager : GameFeatureManager, ISharedSlotBetFeatureManagerInitializer
    {
        public bool FreeSpinsSkuActive { get; private set; }

        public SharedSlotBetFeatureManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator)
            : base(slotIdStorage, gameSession, eventAggregator, 1)
        {
        }

        public override int MaxLinesCount => 1;

        public Task<GameFeatureManager> Init(long[] bets, long lastBet, long originalMaxBet, bool higherMaxBet)
        {
            var betId = 0;
            InitGameFeatures(
                bets.Select(b => new GameFeatureModel { Value = b, Id = betId++, Type = GameFeatureType.Bet }).ToList(),
                new DynamicMaxBetInfo(higherMaxBet, originalMaxBet));
            _linesCount = 1;
            SetClosestBet(lastBet, BetUpdateSource.Other);
            return Task.FromResult<GameFeatureManager>(this);
        }

        protected override void AddGameFeatures(GameFeatureModel gameFeatureModel)
        {
            if (gameFeatureModel.Type == GameFeatureType.Bet)
            {
                AvailableBets.Add(gameFeatureModel);
            }
        }

        public int GetBetIndex() => FeatureIndex;

        public void SetBetIndex(int betIndex)
        {
            FeatureIndex = Math.Min(Math.Max(0, betIndex), GetMaxFeatureIndex());
        }

        /// <summary>Back to the bet this machine played before the free spins (the cached one), when there is one.</summary>
        public void RestoreFreeSpinsBet()
        {
            if (TryRestoreBetFromCache(_subGameId))
            {
                CheckMaxFeatureIndex();
                OnBetInfoChanged();
            }
        }

        public void OnSkuStarted(long totalBet)
        {
            FreeSpinsSkuActive = true;
            SetBaseGameSkuFeatureBetValue(totalBet);
            BaseGameSkuActive = true;
            OnBetInfoChanged();
        }

        public void OnSkuEnded()
        {
            FreeSpinsSkuActive = false;
            BaseGameSkuActive = false;
            OnBetInfoChanged();
        }
    }
}
