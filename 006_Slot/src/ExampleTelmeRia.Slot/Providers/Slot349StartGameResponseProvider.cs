/*
 * Turns this slot's start game model into the common StartGameResponse. Bets become bet features,
 * and session level and status are copied over. It also builds a last spin result carrying the
 * view reels, the chosen bet, and the free-spin and re-spin counters. Feature messages are added
 * for the dynamic max bet when present and for jackpots in every case. ConvertObject creates the
 * target and calls Map, which fills an existing target in place.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot349.Model;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using System.Linq;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot349.Providers
{
    public class Slot349StartGameResponseProvider: IProvider<Slot349MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot349StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }
        
        public StartGameResponse ConvertObject(Slot349MaasStartGameModel obj)
        {
            var startGameResponse = new StartGameResponse();
            Map(obj, startGameResponse);
            return startGameResponse;
        }

        public void Map(Slot349MaasStartGameModel source, StartGameResponse target)
        {
            // Bet ids are assigned in the order of Bets, starting at 0. Example: bets 10, 20 and
            // 50 get ids 0, 1 and 2.
            int betId = 0;
            target.gameFeatures = source.Bets.Select(b => new GameFeature {value = b, id = betId++, type = GameFeatureType.BET.ToString()}).ToList();
            target.linesCount = 1; 
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;
            
            var spin = new SpinResult();
            // If LastBet matches no bet, the spin gets a default GameFeature. With repeated
            // values, the first match is used.
            var bet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();
            
            // A typed bet value is copied only when its mode parses to Coins. An unparsable mode
            // falls back to None and is skipped.
            if (source.TypedBet != null && source.TypedBet.Mode.ParseValuedEnum(BetType.None) == BetType.Coins)
            {
                target.typedBetValue = source.TypedBet.Value;
            }
            
            spin.betMultiplier = new GameFeature();
            spin.features = new System.Collections.Generic.List<FeatureMessage>();
            
            spin.viewReels = source.ViewReels;
            spin.bet = bet;
            target.lastSpinResult = spin;
            // FreeSpins is read without a null check, so the model must always carry it.
            // freeSpinsAmount is filled from AccumulatedWin rather than from a spin count.
            spin.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            spin.freeSpinsAmount = source.AccumulatedWin;
            spin.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;
           
            spin.reSpinModeId = 0;
            // Missing re-spin data leaves the total, the count and the mode id at 0.
            spin.totalReSpins = source.ReSpins?.TotalReSpinAmount ?? 0;
            spin.reSpinCount = source.ReSpins?.CurrentReSpinAmount ?? 0;
           
            if(source.ReSpinMode != null)
            {
                spin.reSpinModeId = source.ReSpinMode.ReSpinModeId; 
            }
                
            if (source.DynamicMaxBet != null)
            {
                var dynamicMaxBetInfo = new Core.ReelNetAPI.DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet);
                // The dynamic max bet message is added before the jackpot message, so it comes
                // first in features.
                spin.features.Add(new FeatureMessage() { triggerType = "DYNAMIC_MAX_BETS", values = new System.Collections.Generic.List<object>() { dynamicMaxBetInfo } });
            }

            // The jackpot feature is added even when the list is empty. Jackpots and its
            // JackpotsInfo must not be null.
            AddJackpotFeature(spin, ConvertJackpotToFeature(source.Jackpots));
        }

        private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
        {
            JackpotMessage message = new JackpotMessage
            {
                Jackpots = new System.Collections.Generic.List<JackpotItemMessage>()
            };
            
            foreach (Slot336MaasJackpotItem item in sourceJackpots.JackpotsInfo)
            {
                // Each jackpot keeps its id. Its multiplier goes into Value through an explicit
                // long cast.
                message.Jackpots.Add(new JackpotItemMessage
                {
                    Id = item.JackpotId,
                    Value = (long)item.Multiplier
                });
            }
            
            return message;
        }
        
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            spin.features.Add(new FeatureMessage { triggerType = "JACKPOTS", values = new System.Collections.Generic.List<object> { jackpot } });
        }

    }
}
