/*
 * Builds the common StartGameResponse from the start game model. The bet list becomes bet game
 * features. The last spin result is rebuilt from the stored reels, the free spin counters and the
 * last bet. Feature messages are attached for the jackpots and, when present, for the dynamic max
 * bet. User level and status come from the injected game session, not from the model.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot379.Providers.StartGame
{
    public class Slot379StartGameResponseProvider : IProvider<Slot379MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot379StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public StartGameResponse ConvertObject(Slot379MaasStartGameModel obj)
        {
            var response = new StartGameResponse();
            Map(obj, response);

            return response;
        }

        public void Map(Slot379MaasStartGameModel source, StartGameResponse target)
        {
            int betId = 0;
            // Ids follow list order because betId increments once per bet: bets 100, 200 and 500
            // become features with ids 0, 1 and 2.
            target.gameFeatures = source.Bets
                .Select(b =>
                    new GameFeature
                    {
                        value = b,
                        id = betId++,
                        type = GameFeatureType.Bet.ToString()
                    })
                .ToList();

            // typedBetValue is set only when the bet mode parses to TotalBet; with the Lines
            // fallback or any other mode it stays unset.
            if (
                source.TypedBet != null
                && source.TypedBet.Mode.ParseValuedEnum(BetType.Lines) == BetType.TotalBet
            )
            {
                target.typedBetValue = source.TypedBet.Value;
            }

            target.linesCount = 1;

            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;

            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;

            var lastSpinResult = new SpinResult();
            // Picks the first feature whose value equals the last bet, or an empty feature when
            // none matches, so bet is never null.
            var bet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ??
                      new GameFeature();
            
            lastSpinResult.betMultiplier = new GameFeature();
            lastSpinResult.features = new List<FeatureMessage>();

            lastSpinResult.viewReels = source.ViewReels;
            lastSpinResult.bet = bet;

            target.lastSpinResult = lastSpinResult;

            lastSpinResult.totalFreeSpins = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            lastSpinResult.freeSpinsAmount = source.AccumulatedWin;
            lastSpinResult.freeSpins = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;

            // The jackpots feature is added on every call, before the optional dynamic max bet
            // feature, so it always comes first in the list.
            AddJackpotFeature(lastSpinResult, ConvertJackpotToFeature(source.Jackpots));

           
            if(source.DynamicMaxBet != null)
            {
                lastSpinResult.features.Add(new FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object>()
                    {
                        new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet)  // Always true -> flexible max bet is enabled, 2nd param nested model represents original max bet
                    },
                });
            }
        }
        
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            spin.features.Add(new FeatureMessage
            {
                triggerType = "JACKPOTS",
                values = new List<object> { jackpot }
            });
        }
        
        private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
        {
            var target = new JackpotMessage
            {
                Jackpots = new List<JackpotItemMessage>()
            };

            // Expects Jackpots and its JackpotsInfo to be non-null, since the loop reads both
            // directly; an empty list yields a jackpot message with no items.
            foreach (var item in sourceJackpots.JackpotsInfo)
            {
                // If Multiplier holds a fraction, the long cast truncates it toward zero, so 2.9
                // becomes 2.
                target.Jackpots.Add(new JackpotItemMessage
                {
                    Id = item.JackpotId,
                    Value = (long) item.Multiplier
                });
            }

            return target;
        }
    }
}
