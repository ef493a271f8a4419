/*
 * Turns a start-game model into the client-facing StartGameResponse. ConvertObject creates an
 * empty response and hands it to Map, which fills it in stages. First it builds the bet list, then
 * it copies the typed bet value, the fixed fields and the session's user level and status. Last it
 * builds a last spin result from the stored reels, free spins and bet. The jackpot helpers turn
 * the model's jackpot info into a message and append it to the spin's feature list, so Map must
 * create that list before calling them.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot370.Providers
{
    /// <inheritdoc />
    public class Slot370StartGameResponseProvider : IProvider<Slot370MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        /// <inheritdoc />
        public Slot370StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        #region IProvider<Slot370MaasStartGameModel, StartGameResponse> Members

        /// <inheritdoc />
        public StartGameResponse ConvertObject(Slot370MaasStartGameModel obj)
        {
            var response = new StartGameResponse();
            Map(obj, response);
            return response;
        }

        /// <inheritdoc />
        public void Map(Slot370MaasStartGameModel source, StartGameResponse target)
        {
            //bets
            var betId = 0;

            // Each bet becomes a Bet feature whose id comes from a counter captured by the lambda,
            // so bets [10, 20, 50] get ids 0, 1 and 2; ToList runs the projection once, so the ids
            // are not reassigned later.
            target.gameFeatures = source.Bets.Select(b =>
                                                     {
                                                         var f = new GameFeature
                                                                 {
                                                                     value = b
                                                                 };
                                                         f.id = betId++;
                                                         f.type = GameFeatureType.Bet.ToString();
                                                         return f;
                                                     })
                                        .ToList();


            if (source.TypedBet != null)
            {
                // Only a mode that parses to Typed copies the value; with any other mode, or with
                // no TypedBet, typedBetValue is left untouched.
                var betType = source.TypedBet.Mode.ParseValuedEnum(BetType.Regular, true);
                if (betType == BetType.Typed)
                {
                    target.typedBetValue = source.TypedBet.Value;
                }
            }

            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;


            //spin result
            var spin = new SpinResult();

            // The last bet is found by value among the features just built, so it carries that
            // bet's id; with duplicate values the first match wins, and with no match an empty
            // GameFeature is used.
            var lastBet = target.gameFeatures
                                .FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();

            spin.betMultiplier = new GameFeature();
            // The features list has to exist here because both the jackpot feature and the dynamic
            // max bet feature are appended to it below.
            spin.features      = new List<FeatureMessage>();
            spin.viewReels     = source.ViewReels;
            spin.bet           = lastBet;


            target.lastSpinResult = spin;

            spin.totalFreeSpins   = source.FreeSpins.TotalFreeSpinAmount;
            // The accumulated win is stored in freeSpinsAmount after a cast to double.
            spin.freeSpinsAmount  = (double) source.AccumulatedWin;
            spin.freeSpins        = source.FreeSpins.CurrentFreeSpinAmount;

            // A JACKPOTS feature is added on every call, even when there are no jackpot entries,
            // so it always comes before any DYNAMIC_MAX_BETS feature.
            AddJackpotFeature(spin, ConvertJackpotToFeature(source.Jackpots));

            target.lastSpinResult = spin;

            // DynamicMaxBet is only set by the route provider when the bets report a higher max
            // bet, so this feature appears only in that case.
            if (source.DynamicMaxBet != null)
            {
                spin.features.Add(new FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object>
                    {
                        new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet)
                    }
                });
            }
        }

        /// <summary>
        /// Each jackpot entry becomes an item with the same id and its multiplier as the value; the
        /// result holds the entries in source order.
        /// </summary>
        private JackpotMessage ConvertJackpotToFeature(TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame.Slot336MaasJackpots sourceJackpots)
        {
            var featurePayload = new JackpotMessage
                                 {
                                     Jackpots = new List<JackpotItemMessage>()
                                 };

            foreach (var jackpotMachine in sourceJackpots.JackpotsInfo)
            {
                var item = new JackpotItemMessage
                {
                    Id = jackpotMachine.JackpotId,
                    Value = (long) jackpotMachine.Multiplier
                };

                featurePayload.Jackpots.Add(item);
            }

            return featurePayload;
        }


        /// <summary>
        /// Wraps the jackpot message as the single value of a JACKPOTS feature and appends it to
        /// the spin's existing features.
        /// </summary>
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            spin.features.Add(new FeatureMessage
            {
                triggerType = "JACKPOTS",
                values = new List<object>
                {
                    jackpot
                }
            });
        }
        #endregion
    }
}
