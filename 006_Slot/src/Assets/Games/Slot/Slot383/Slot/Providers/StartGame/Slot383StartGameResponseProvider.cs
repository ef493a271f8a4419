/*
 * Maps the game's start-game model to the common machine StartGameResponse. Bets become bet game
 * features, and the last spin result is rebuilt from the saved reels, free spins and accumulated
 * win. Features are added for a pending wheel bonus and for a dynamic max bet. User level and
 * status come from the injected game session.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot383.Model;
using Core;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Slot.Slot.Slot383.Providers.StartGame
{
    public class Slot383StartGameResponseProvider : IProvider<Slot383MaasStartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot383StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public Slots.Common.API.Model.Machine.StartGameResponse ConvertObject(Slot383MaasStartGameModel obj)
        {
            var response = new Slots.Common.API.Model.Machine.StartGameResponse();

            Map(obj, response);
            
            return response;
        }

        public void Map(Slot383MaasStartGameModel source, Slots.Common.API.Model.Machine.StartGameResponse target)
        {
            var betId = 0;
            
            // Bet ids follow list order starting at 0, so bets 100, 500 and 1000 get ids 0, 1 and
            // 2. Because betId is a local variable, the ids restart on every Map call.
            target.gameFeatures = source.Bets
                .Select(b => new Slots.Common.API.Model.Machine.GameFeature { value = b, id = betId++, type = GameFeatureType.Bet.ToString() })
                .ToList();

            // typedBetValue is set only for a typed bet; other bet types and a null BetModel leave
            // it unset.
            if (source.BetModel is { BetType: BetType.Typed })
            {
                target.typedBetValue = source.BetModel.Value;
            }

            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;
            
            var lastSpinResult = new Slots.Common.API.Model.Machine.SpinResult();
            // The last bet is found by value among those features; if no bet matches, an empty
            // GameFeature is used instead.
            var lastSelectedBetFeature = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet)
                                         ?? new Slots.Common.API.Model.Machine.GameFeature();

            lastSpinResult.betMultiplier = new Slots.Common.API.Model.Machine.GameFeature();
            lastSpinResult.features = new List<Slots.Common.API.Model.Machine.FeatureMessage>();
            lastSpinResult.viewReels = source.ViewReels;
            lastSpinResult.bet = lastSelectedBetFeature;
            
            target.lastSpinResult = lastSpinResult;
            lastSpinResult.totalFreeSpins = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            lastSpinResult.freeSpins = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            lastSpinResult.freeSpinsAmount = source.AccumulatedWin;

            if (source.Wheel != null)
            {
                // A wheel in the model means a bonus is still open, so bonusGameCompleted is
                // cleared. The wheel name is sent as the Cashew external bonus uid, as the spin
                // response provider also does.
                target.bonusGameCompleted = false;
                
                var bonusModel = new Slots.Common.API.Model.Machine.Features.MachineExternalBonusGame
                {
                    GameType = ExternalBonusGameType.Cashew.ToString(),
                    GameUids = new List<string> { source.Wheel.WheelName },
                };
                lastSpinResult.features.Add(new Slots.Common.API.Model.Machine.FeatureMessage
                {
                    triggerType = "EXTERNAL_BONUS_GAME",
                    values = new List<object> { bonusModel },
                });
            }
            
            if (source.DynamicMaxBet != null)
            {
                // The DYNAMIC_MAX_BETS feature carries the original max bet, with its flag set to
                // true.
                lastSpinResult.features.Add(new Slots.Common.API.Model.Machine.FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object>
                    {
                        new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet),
                    },
                });
            }
        }
    }
}
