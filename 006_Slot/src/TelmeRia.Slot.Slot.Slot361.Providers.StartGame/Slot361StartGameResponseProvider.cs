/*
 * Builds the client StartGameResponse from the Slot361 start-game model. Each available bet
 * becomes a bet GameFeature with a sequential id. The last spin result is rebuilt from stored
 * reels, free-spin state, jackpot multipliers and an optional dynamic max-bet notice. User level
 * and status come from the injected game session, not from the model.
 */
using System.Collections.Generic;
using System.Linq;
using ApiCommunication.ContentCommon.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Model;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot361.Providers.StartGame
{
    public class Slot361StartGameResponseProvider : IProvider<Slot361MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot361StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public StartGameResponse ConvertObject(Slot361MaasStartGameModel obj)
        {
            var startGameResponse = new StartGameResponse();
            Map(obj, startGameResponse);
            return startGameResponse;
        }

        public void Map(Slot361MaasStartGameModel source, StartGameResponse target)
        {
            var betId = 0;
            // ToList runs the projection once, so ids follow the order of the bets: [100, 200,
            // 500] become ids 0, 1 and 2.
            target.gameFeatures = source.Bets.Select(b =>
                {
                    var feature = new GameFeature
                    {
                        value = b,
                        id = betId++,
                        type = GameFeatureType.Bet.ToString()
                    };
                    return feature;
                }
            ).ToList();

            // A typed bet value is exposed only when its Mode parses, case-insensitively, to
            // Typed. CreditAmount is supplied as the default for that parse.
            if (source.TypedBet != null && source.TypedBet.Mode.ParseValuedEnum(BetType.CreditAmount, ignoreCase: true) == BetType.Typed)
            {
                target.typedBetValue = source.TypedBet.Value;
            }

            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;

            var spin = new SpinResult();

            // The last bet is matched by value against the bet features. With no match, an empty
            // GameFeature is used instead of null.
            var bet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();
            spin.betMultiplier = new GameFeature();
            spin.features = new List<FeatureMessage>();
            spin.viewReels = source.ViewReels;
            spin.bet = bet;

            // The spin is attached before its remaining fields are filled, which works because
            // target holds a reference to the same object.
            target.lastSpinResult = spin;
            spin.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            spin.freeSpinsAmount = source.AccumulatedWin;
            spin.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;
            // The JACKPOTS feature is always added first, so any DYNAMIC_MAX_BETS feature follows
            // it in the list.
            AddJackpotFeature(spin, ConvertJackpotToFeature(source.Jackpots));
            
            // DynamicMaxBet is non-null only when the route provider saw HigherMaxBet set.
            if (source.DynamicMaxBet != null)
            {
                spin.features.Add(new FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object> { new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet)}
                });
            }
        }

        /// <summary>
        /// Builds one jackpot item per JackpotInfo entry, keeping the source order. Each multiplier
        /// is explicitly cast to long for Value.
        /// </summary>
        private JackpotMessage ConvertJackpotToFeature(Slot361MaasJackpots sourceJackpots)
        {
            var jackpot = new JackpotMessage
            {
                Jackpots = new List<JackpotItemMessage>()
            };

            foreach (var jackpotItem in sourceJackpots.JackpotInfo)
            {
                jackpot.Jackpots.Add(new JackpotItemMessage { Id = jackpotItem.JackpotId, Value = (long)jackpotItem.Multiplier });
            }

            return jackpot;
        }

        /// <summary>
        /// Wraps the jackpot message as the single value of a JACKPOTS feature.
        /// </summary>
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            spin.features.Add(new FeatureMessage { triggerType = "JACKPOTS", values = new List<object> { jackpot } });
        }
    }
}
