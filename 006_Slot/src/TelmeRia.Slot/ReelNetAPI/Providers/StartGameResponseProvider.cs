using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.ReelNetAPI.Providers
{
    /// <summary>
    /// Reads the server's start game answer into the slot's <see cref="Core.ReelNetAPI.StartGameResponse"/>: the last
    /// spin (the reels shown at start, free spins or respins to recover), the reel strips to spin, the bets, the lines
    /// count and the pay table. A slot that changes the start view derives and overrides ConvertObject.
    /// </summary>
    public class StartGameResponseProvider : IProvider<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>
    {
        public virtual Core.ReelNetAPI.StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
        {
            var spinResponse = SpinResponseProvider.Convert(gameResponse.lastSpinResult);
            if (spinResponse.LinesCount == 0)
            {
                spinResponse.LinesCount = gameResponse.linesCount;
            }

            return new Core.ReelNetAPI.StartGameResponse
            {
                SpinResponse = spinResponse,
                InitialReels = spinResponse.ViewReels.Select(reel => new List<int>(reel)).ToList(),
                SpinedReels = gameResponse.reelsToSpin?.Select(reel => new List<int>(reel)).ToList(),
                Paytable = ConvertPaytable(gameResponse.payTable),
                GameFeatures = WithMaasDefaults(gameResponse.gameFeatures?.Select(ConvertGameFeature).ToList() ?? new List<GameFeatureModel>(), gameResponse.linesCount),
                LinesCount = gameResponse.linesCount,
                TypedBetValue = gameResponse.typedBetValue,
                HasBonus = !gameResponse.bonusGameCompleted
            };
        }

        private static IReadOnlyDictionary<int, PayTableItem> ConvertPaytable(List<PaytableItem> payTable)
        {
            var result = new Dictionary<int, PayTableItem>();
            if (payTable == null)
            {
                return result;
            }

            foreach (var item in payTable)
            {
                result[item.id] = new PayTableItem
                {
                    Id = item.id,
                    Prizes = item.prizes?.Select(prize => (long)prize).ToList() ?? new List<long>()
                };
            }
            return result;
        }

        // A start that names its bets only (a Maas slot's) has its lowest bet as the free-spin bet (the bet manager's
        // personal minimum) and its lines count as the line bet.
        private static List<GameFeatureModel> WithMaasDefaults(List<GameFeatureModel> features, int linesCount)
        {
            var lowest = features.Where(f => f.Type == GameFeatureType.BetStep).OrderBy(f => f.Value).FirstOrDefault();
            if (lowest != null && features.All(f => f.Type != GameFeatureType.FreeSpinBet))
            {
                features.Add(new GameFeatureModel { Id = lowest.Id, Type = GameFeatureType.FreeSpinBet, Value = lowest.Value, LevelId = lowest.LevelId });
            }

            if (lowest != null && features.All(f => f.Type != GameFeatureType.LineBet))
            {
                features.Add(new GameFeatureModel { Id = features.Count + 1, Type = GameFeatureType.LineBet, Value = linesCount, LevelId = lowest.LevelId });
            }

            return features;
        }

        private static GameFeatureModel ConvertGameFeature(GameFeature feature)
        {
            GameFeatureType type;
            var typeName = (feature.type ?? string.Empty).Replace("_", string.Empty);
            if (!Enum.TryParse(typeName, true, out type))
            {
                type = GameFeatureType.UserSpecific;
            }

            // The Maas slots' start providers name their bets Bet, BET, bet, client_available_bets, UserSpecific (332's), betVariants (384's) or BetSelect (376's): the slot's bet steps.
            if (type == GameFeatureType.Bet || type == GameFeatureType.BET || type == GameFeatureType.bet || feature.type == GameFeatureType.client_available_bets.ToString()
                || feature.type == GameFeatureType.UserSpecific.ToString() || type == GameFeatureType.betVariants
                || type == GameFeatureType.BetSelect)
            {
                type = GameFeatureType.BetStep;
            }

            return new GameFeatureModel
            {
                Id = feature.id,
                Type = type,
                Value = feature.value,
                LevelId = feature.levelId
            };
        }
    }
}
