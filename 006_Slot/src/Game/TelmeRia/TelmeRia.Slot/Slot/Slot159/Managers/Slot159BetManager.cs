/*
 * Sets up the bet state for this slot from the start-game response. It fixes the maximum line
 * count, loads the non-null game features together with the dynamic max-bet info, and then either
 * keeps a restored bet or falls back to the start response's feature data. It finishes by clamping
 * the feature index and raising the bet-changed notification.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot159;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot159
{
    internal class Slot159BetManager : StaticLinesBetManager
    {
        public Slot159BetManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession,
            IEventAggregator eventAggregator) : base(slotIdStorage, gameSession, eventAggregator)
        {
        }

        public override void PostConstruction(StartGameResponse startConfig)
        {
            SetMaxLines(startConfig);

            var gameFeatures = startConfig.GameFeatures.Where(s => s != null);
            InitGameFeatures(gameFeatures, startConfig.SpinResponse.GetDynamicMaxBetInfo());

            // Because of short-circuiting, the cache restore is tried only when last bet ×
            // MaxLinesCount is below MinMaxBet. If that restore fails, or the spin is a free spin,
            // the default line count and the start-response feature data are applied instead.
            if (_gameSession.LastBetManager.GetLastBetInfo(startConfig, AvailableBets).BetValue * MaxLinesCount >= MinMaxBet || !this.TryRestoreBetFromCache(_subGameId) || this.IsFreeSpins(startConfig.SpinResponse))
            {
                LinesCount = _linesCount;
                SetFeatureDataFromStartGameResponse(startConfig);
            }

            CheckMaxFeatureIndex();
            this.OnBetInfoChanged();
        }
    }
}
