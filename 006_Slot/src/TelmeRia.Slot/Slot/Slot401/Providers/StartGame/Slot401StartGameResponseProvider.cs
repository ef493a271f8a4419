/*
 * Turns a Slot401 start-game model into the common StartGameResponse. The bet list becomes
 * numbered bet features. A lastSpinResult is assembled from the saved reels, the matching last
 * bet, and the free-spin and respin counters. Feature messages are added to that result in order:
 * a dynamic max bet entry when one is set, then always a jackpots entry built from the model's
 * jackpot list. The game session supplies the user level and status.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot401.Model;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Providers.Shared;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;
using TelmeRia.Shared.Maas.Model;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot401.Providers.StartGame
{
    public class Slot401StartGameResponseProvider : IProvider<Slot401MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot401StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public StartGameResponse ConvertObject(Slot401MaasStartGameModel obj)
        {
            var startGameResponse = new StartGameResponse();
            Map(obj, startGameResponse);

            return startGameResponse;
        }

        public void Map(Slot401MaasStartGameModel source, StartGameResponse target)
        {
            // The Select lambda captures this counter and ToList runs it once, so bets [100, 200,
            // 500] get ids 0, 1 and 2 in list order.
            var currentBetId = 0;
            target.gameFeatures = source.Bets.Select(b => new GameFeature
            {
                value = b,
                id = currentBetId++,
                type = GameFeatureType.bet.ToString()
            }).ToList();
            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = new List<PaytableItem>();
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;
            var lastSpinResult = new SpinResult();
            // Matches the last bet by value. If no bet feature equals it, an empty GameFeature is
            // used in its place.
            var currentBet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();

            lastSpinResult.betMultiplier = new GameFeature();
            lastSpinResult.features = new List<FeatureMessage>();
            lastSpinResult.viewReels = source.ViewReels;
            lastSpinResult.bet = currentBet;

            // Attached before its counters are filled in. It is the same object, so the
            // assignments below still reach the response.
            target.lastSpinResult = lastSpinResult;

            lastSpinResult.totalFreeSpins = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            lastSpinResult.freeSpinsAmount = source.AccumulatedWin;
            lastSpinResult.freeSpins = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;

            // When Respins is present, its Counters list must hold at least one item. When Respins
            // is absent, all three values fall back to 0.
            lastSpinResult.reSpinModeId = source.Respins?.Counters[0].Id ?? 0;
            lastSpinResult.totalReSpins = source.Respins?.Counters[0].TotalAmount ?? 0;
            lastSpinResult.reSpinCount = source.Respins?.Counters[0].CurrentAmount ?? 0;

            if (source.DynamicMaxBet != null)
                lastSpinResult.features.Add(new FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object>
                            {
                                new DynamicMaxBetInfo(isDynamicMaxBet: true, source.DynamicMaxBet.OriginalMaxBet)
                            }
                });

            // Runs after the optional dynamic max bet entry, so the jackpots entry is always last
            // in features.
            AddJackpotFeature(lastSpinResult, ConvertJackpotToFeature(source.Jackpots));
        }

        /// <summary>
        /// Needs a non-null jackpot list, because JackpotsInfo is enumerated directly. Each
        /// multiplier is cast to long, so any fractional part is dropped.
        /// </summary>
        private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
        {
            var jackpotMessage = new JackpotMessage
            {
                Jackpots = new List<JackpotItemMessage>()
            };

            foreach (var jackpot in sourceJackpots.JackpotsInfo)
            {
                jackpotMessage.Jackpots.Add(new JackpotItemMessage
                {
                    Id = jackpot.JackpotId,
                    Value = (long)jackpot.Multiplier
                });
            }

            return jackpotMessage;
        }

        /// <summary>
        /// Wraps the jackpot message as the single value of a feature with trigger type JACKPOTS.
        /// </summary>
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            spin.features.Add(new FeatureMessage
            {
                triggerType = "JACKPOTS",
                values = new List<object> { jackpot }
            });
        }
    }
}
