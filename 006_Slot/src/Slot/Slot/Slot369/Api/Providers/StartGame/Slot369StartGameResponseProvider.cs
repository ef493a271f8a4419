/*
 * Builds the common machine StartGameResponse from the Slot369 start-game model, which is the
 * middle step of the start-game conversion chain. ConvertObject creates an empty target and fills
 * it through Map, so either one can be used. Map turns each bet value into a numbered BET feature
 * and copies the typed bet, pay table and session user data. It then rebuilds the last spin result
 * from the saved reels, the last bet and the free-spin counters. Jackpot and dynamic max-bet data
 * are added to that spin's feature list, each only when it is present.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot369.Api.Providers.StartGame
{
    public class Slot369StartGameResponseProvider : IProvider<Slot369MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot369StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }


        public StartGameResponse ConvertObject(Slot369MaasStartGameModel obj)
        {
            var target = new StartGameResponse();

            Map(obj, target);

            return target;
        }

        public void Map(Slot369MaasStartGameModel source, StartGameResponse target)
        {
            // The counter is captured by the Select lambda and incremented once per bet, so ids
            // follow list order starting at 0. Because ToList forces evaluation here, the ids are
            // assigned exactly once.
            var betId = 0;

            target.gameFeatures = source.Bets.Select(b =>
            {
                var f = new GameFeature { value = b };
                f.id = betId++;
                f.type = GameFeatureType.BET.ToString();
                return f;
            }).ToList();

            // typedBetValue is set only when a typed bet exists and its mode parses as AMOUNT. In
            // every other case the field keeps its default value.
            if (source.TypedBet != null && source.TypedBet.Mode.ParseValuedEnum(BetType.CASH, true) == BetType.AMOUNT)
            {
                target.typedBetValue = source.TypedBet.Value;
            }
            target.linesCount = 1;
            // Only a pending "miniGame" route marks the bonus as unfinished. Any other route,
            // including null, counts as completed.
            target.bonusGameCompleted = source.NextRoute != "miniGame";
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;
            var spin = new SpinResult();
            // Restores the previously selected bet by value. With Bets [10, 20, 50] the features
            // get ids 0, 1 and 2, and a LastBet of 20 picks id 1. If LastBet matches no bet, an
            // empty GameFeature is used instead.
            var gameFeature = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();
            {
                spin.betMultiplier = new GameFeature();
                spin.features = new List<FeatureMessage>();
                spin.viewReels = source.ViewReels;
                spin.bet = gameFeature;
            }
            target.lastSpinResult = spin;
            // source.FreeSpins is read with no null check, so the model must always carry a
            // free-spins object.
            spin.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            spin.freeSpinsAmount = source.AccumulatedWin;
            spin.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;

            // Jackpots are added to the feature list before the dynamic max-bet feature, so when
            // both are present the jackpot entry comes first.
            if (source.Jackpots != null)
            {
                AddJackpotFeature(spin, ConvertJackpotToFeature(source.Jackpots));
            }
               
            spin.scatter = source.Scatter;

            // Adds a DYNAMIC_MAX_BETS feature that carries the original max bet. The dynamic
            // max-bet data counts as present whenever DynamicMaxBet is not null.
            if (source.DynamicMaxBet != null)
            {
                spin.features.Add(new FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object> { new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet) }
                });
            }
        }

        /// <summary>
        /// Copies each jackpot's id, and its multiplier cast to long, into one message. An empty
        /// JackpotsInfo still produces a message, with an empty list.
        /// </summary>
        private JackpotMessage ConvertJackpotToFeature(Slot369MaasJackpots sourceJackpots)
        {
            var result = new JackpotMessage { Jackpots = new List<JackpotItemMessage>() };

            foreach (var jackpot in sourceJackpots.JackpotsInfo)
            {
                result.Jackpots.Add(new JackpotItemMessage { Id = jackpot.JackpotId, Value = (long)jackpot.Multiplier });
            }

            return result;
        }

        /// <summary>
        /// Wraps the jackpot message as the single value of a JACKPOTS feature on the restored
        /// spin.
        /// </summary>
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            spin.features.Add(new FeatureMessage { triggerType = "JACKPOTS", values = new List<object> { jackpot } });
        }
    }
}
