/*
 * Builds the shared start-game response from the slot's start-game model, using the game session
 * for user level and status. It turns the list of bet values into bet features. It fills a
 * last-spin result whose bet is looked up among those features, and it attaches a jackpot feature
 * and, when present, a dynamic max-bet feature. The progress converter builds the initial
 * progressive states. The route provider upstream decides which optional parts of the model are
 * null, and Map reads Bets, FreeSpins and Jackpots without null checks.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using Monosyne.Ext;
using BetType = TelmeRia.Shared.Maas.Model.Bet.BetType;
using JackpotMessageType =
    Slots.Common.API.Model.Machine.Jackpot.JackpotMessage;
using JackpotItemMessageType =
    Slots.Common.API.Model.Machine.Jackpot.JackpotItemMessage;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot336.Providers.StartGame
{
    public class Slot336MaasStartGameResponseProvider : IProvider<Slot336MaasStartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>
    {
        private readonly ISlot336MaasProgressProvider _progressConverter;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly IGameSession _gameSession;

        public Slot336MaasStartGameResponseProvider(IGameSession gameSession, ISlot336MaasProgressProvider progressConverter, ISlot336MaasReSpinProvider reSpinProvider)
        {
            _gameSession = gameSession;
            _progressConverter = progressConverter;
            _reSpinProvider = reSpinProvider;
        }

        public Slots.Common.API.Model.Machine.StartGameResponse ConvertObject(Slot336MaasStartGameModel obj)
        {
            var response = new Slots.Common.API.Model.Machine.StartGameResponse();
            Map(obj, response);

            return response;
        }

        public void Map(Slot336MaasStartGameModel source, Slots.Common.API.Model.Machine.StartGameResponse target)
        {
            var betId = 0;
            // Bet ids count up from 0 in the order of source.Bets, so bets [100, 200, 500] get ids
            // 0, 1 and 2.
            target.gameFeatures = source.Bets
                .Select(b => new GameFeature
                {
                    value = b,
                    id = betId++,
                    type = TelmeRia.Core.ReelNetAPI.GameFeatureType.Bet.ToString()
                })
                .ToList();

            // The typed bet value is copied only when the bet is present and its mode parses to
            // Coins; a null bet or any other mode leaves typedBetValue unset.
            if (source.TypedBet?.Mode.ParseValuedEnum(BetType.None, true) == BetType.Coins)
            {
                target.typedBetValue = source.TypedBet!.Value;
            }

            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = new List<PaytableItem>();
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;

            target.lastSpinResult = new SpinResult();
            target.payTable = source.PayTable;
            
            var lastSpin = target.lastSpinResult;
            // The last bet is matched by value to the first bet feature with that value; if none
            // matches, a default GameFeature is used instead of null.
            var lastBet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet)
                          ?? new GameFeature();
            
            lastSpin.betMultiplier = new GameFeature();
            lastSpin.features = new List<FeatureMessage>();
            lastSpin.viewReels = source.ViewReels;
            lastSpin.bet = lastBet;
            lastSpin.progressiveStates = _progressConverter.CreateProgressiveState(source.ProgressState);
            lastSpin.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            lastSpin.freeSpinsAmount = source.AccumulatedWin;
            lastSpin.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;
            // This is the same rule as in the spin response: the largest counter count, or 0 when
            // the counters or their list are null.
            lastSpin.reSpinCount = source.ReSpinCounters?.Counters?.Max(x => x.Count) ?? 0;
            lastSpin.reSpinModeId = source.ReSpinModeId;
            // The jackpot feature is added on every start, even when there are no jackpot entries,
            // in which case its list is empty.
            AddJackpotFeature(lastSpin, ConvertJackpotToFeature(source.Jackpots));

            // The dynamic max-bet feature is added only when the route provider built a
            // DynamicMaxBet, which happens when the higher max bet is active.
            if (source.DynamicMaxBet is not null)
            {
                AddFeatureWithValue(
                    lastSpin,
                    "DYNAMIC_MAX_BETS",
                    new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet));
            }
        }

        /// <summary>
        /// The params array is copied into a new list, so the feature holds the values in call
        /// order.
        /// </summary>
        private void AddFeatureWithValue(SpinResult response, string triggerType, params object[] values)
        {
            response.features.Add(new FeatureMessage
            {
                triggerType = triggerType,
                values = new List<object>(values)
            });
        }
        
        /// <summary>
        /// Builds a jackpot message with one item per JackpotsInfo entry, keeping the jackpot id
        /// and casting the entry's Multiplier to long. This differs from the spin path, which
        /// floors an Amount.
        /// </summary>
        private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
        {
            var jackpots = new JackpotMessage
            {
                Jackpots = new List<JackpotItemMessageType>()
            };

            foreach (var item in sourceJackpots.JackpotsInfo)
            {
                jackpots.Jackpots.Add(new JackpotItemMessageType()
                {
                    Id = item.JackpotId,
                    Value = (long)item.Multiplier
                });
            }

            return jackpots;
        }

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
