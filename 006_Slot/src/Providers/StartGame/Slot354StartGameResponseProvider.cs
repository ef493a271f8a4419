/*
 * Builds the common start-game response from the slot's start-game model. Map turns the bet list
 * into numbered bet features, copies a fixed typed bet, fills fixed fields and session user data,
 * and assembles the last spin result from the stored reels, bet, free-spin and re-spin state.
 * Jackpots and a dynamic maximum bet are added as feature messages when present. User level and
 * status are read from the game session at the moment Map runs.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot354.Providers.StartGame
{
    public class Slot354StartGameResponseProvider : IProvider<Slot354MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot354StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public StartGameResponse ConvertObject(Slot354MaasStartGameModel obj)
        {
            var target = new StartGameResponse();
            Map(obj, target);
            return target;
        }

        public void Map(Slot354MaasStartGameModel source, StartGameResponse target)
        {
            var betId = 0;
            // Ids follow list order, and ToList runs the counter once, so bets 100, 200, 500 get
            // ids 0, 1, 2.
            target.gameFeatures = source.Bets.Select(b => new GameFeature()
            {
                value = b,
                id = betId++,
                type = GameFeatureType.BET.ToString(),
            }).ToList();

            // Modes that fail to parse become UNKNOWN. Only FIXED_BET copies the value; otherwise
            // typedBetValue stays unset.
            if (source.TypedBet != null &&
                source.TypedBet.Mode.ParseValuedEnum(BetType.UNKNOWN) == BetType.FIXED_BET)
            {
                target.typedBetValue = source.TypedBet.Value;
            }

            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;
            
            var spinResult = new SpinResult();
            // Finds the last bet by value among the features above. With LastBet 200 in that
            // example it gets id 1; a value not in the list yields a new empty feature.
            var bet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();

            spinResult.betMultiplier = new GameFeature();
            spinResult.features = new System.Collections.Generic.List<FeatureMessage>();
            spinResult.viewReels = source.ViewReels;
            spinResult.bet = bet;
            // The result is attached before its remaining fields are set. It is the same object,
            // so the later assignments still appear in the response.
            target.lastSpinResult = spinResult;
            
            // FreeSpins is read without a null check, so the model must carry it.
            spinResult.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            spinResult.freeSpinsAmount = source.AccumulatedWin;
            spinResult.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;
            spinResult.reSpinCount = source.ReSpins?.CurrentReSpinCounter ?? 0;
            if (source.Jackpots != null)
            {
                AddJackpotFeature(spinResult, ConvertJackpotToFeature(source.Jackpots));
            }

            if (source.DynamicMaxBet != null)
            {
                spinResult.features.Add(new FeatureMessage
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
        /// Copies each jackpot's id and its multiplier, cast to long, into a single jackpot
        /// message, keeping source order.
        /// </summary>
        private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
        {
            var ret = new JackpotMessage
            {
                Jackpots = new System.Collections.Generic.List<JackpotItemMessage>()
            };
            foreach(var item in sourceJackpots.JackpotsInfo)
            {
                ret.Jackpots.Add(new JackpotItemMessage
                {
                    Id = item.JackpotId,
                    Value = (long) item.Multiplier
                });
            }
            
            return ret;
        }
        
        /// <summary>
        /// Wraps the message in a JACKPOTS feature on the given spin result. The result's features
        /// list must already exist.
        /// </summary>
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            spin.features.Add(new FeatureMessage
            {
                triggerType = "JACKPOTS",
                values = new System.Collections.Generic.List<object>
                {
                    jackpot
                }
            });
        }
    }
}
