/*
 * Turns the start-game model into the common StartGameResponse the client reads on load. Map fills
 * the response fields and a synthetic last spin result in one pass. That spin result carries the
 * view reels, the last bet, free-spin counts, progressive states and optional jackpot and dynamic
 * max bet features. The progress provider is shared state, and its trackers are rebuilt here from
 * the model's progress state.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot367.Providers.StartGame
{
    public class Slot367StartGameResponseProvider : IProvider<Slot367MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;
        private readonly ISlot367MaasProgressProvider _progressConverter;

        public Slot367StartGameResponseProvider(
            IGameSession gameSession, 
            ISlot367MaasProgressProvider progressConverter)
        {
            _gameSession = gameSession;
            _progressConverter = progressConverter;
        }

        public StartGameResponse ConvertObject(Slot367MaasStartGameModel obj)
        {
            var startGameResponse = new StartGameResponse();
            Map(obj, startGameResponse);
            return startGameResponse;
        }

        public void Map(Slot367MaasStartGameModel source, StartGameResponse target)
        {
            // Bet ids are list positions: bets [100, 200, 500] get ids 0, 1 and 2.
            int betId = 0;
            target.gameFeatures =
                source.Bets.Select(b => new GameFeature
                {
                    value = b,
                    id = betId++,
                    type = GameFeatureType.client_available_bets.ToString()
                }).ToList();

            // typedBetValue is set only when the mode resolves to Real; a null TypedBet or any
            // other mode leaves it unset.
            if (source.TypedBet != null && source.TypedBet.Mode.ParseValuedEnum(Shared.Maas.Model.Bet.BetType.FreeBet) == Shared.Maas.Model.Bet.BetType.Real)
            {
                target.typedBetValue = source.TypedBet.Value;
            }

            // One line and a completed bonus game are fixed values for this slot.
            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;

            // If the last bet is not in the bet list, an empty GameFeature is used, so bet is
            // never null.
            var typedBetFromGameFeature = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();
            var lastSpinResults = new SpinResult
            {
                betMultiplier = new GameFeature(),
                features = new(),
                viewReels = source.ViewReels,
                bet = typedBetFromGameFeature
            };

            target.lastSpinResult = lastSpinResults;
            // source.FreeSpins must be non-null or these lines throw. freeSpinsAmount is filled
            // from AccumulatedWin.
            lastSpinResults.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            lastSpinResults.freeSpinsAmount = source.AccumulatedWin;
            lastSpinResults.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;

            // The JACKPOTS feature is added only when jackpot data is present.
            if (source.Jackpots != null)
            {
                AddJackpotFeature(lastSpinResults, ConvertJackpotToFeature(source.Jackpots));
            }

            // This resets the shared trackers from the start-game progress state before their
            // states are read.
            lastSpinResults.progressiveStates = _progressConverter.CreateProgressiveState(source.ProgressState);

            // Only the first counter's CurrentAmount is used; null or empty counters leave
            // reSpinCount unset.
            if (source.ReSpins is { Counters: not null } && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                var firstCounter = source.ReSpins.Counters.ElementAt(0);
                lastSpinResults.reSpinCount = source.ReSpins.Counters.ElementAt(0).CurrentAmount;
            }
            
            // The DYNAMIC_MAX_BETS feature carries the original max bet and is added only when the
            // model holds one.
            if (source.DynamicMaxBet != null)
            {
                lastSpinResults.features.Add(new FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new System.Collections.Generic.List<object>
                    {
                        new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet)
                    }
                });
            }
        }

        /// <summary>
        /// Copies each jackpot id and multiplier in source order into one message.
        /// </summary>
        private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
        {
            var result = new JackpotMessage
            {
                Jackpots = new System.Collections.Generic.List<JackpotItemMessage>()
            };

            foreach (var jackpot in sourceJackpots.JackpotsInfo)
            {
                result.Jackpots.Add(new JackpotItemMessage
                {
                    Id = jackpot.JackpotId,
                    Value = (long)jackpot.Multiplier
                });
            }

            return result;
        }

        /// <summary>
        /// The whole jackpot message becomes the single value of one JACKPOTS feature.
        /// </summary>
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            var feature = new FeatureMessage()
            {
                triggerType = "JACKPOTS",
                values = new System.Collections.Generic.List<object>
                {
                    jackpot
                }
            };

            spin.features.Add(feature);
        }
    }
}
