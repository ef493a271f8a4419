/*
 * Builds the client StartGameResponse from the slot's start-game model. Each bet becomes a
 * user-specific game feature with a sequential id, and a bet in Edited mode has its typed value
 * copied. A stub last spin result carries the view reels, the free spin counts, the accumulated
 * win and the bet feature that matches the last bet. User level and status come from IGameSession,
 * and a dynamic max bet adds a "DYNAMIC_MAX_BETS" feature message.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Model;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using Slots.Common.API.Model.SmartBet;

namespace TelmeRia.Slot.Slot.Slot332.Providers
{
    public class Slot332StartGameResponseProvider : IProvider<Slot332StartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot332StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public StartGameResponse ConvertObject(Slot332StartGameModel obj)
        {
            var result = new StartGameResponse();
            Map(obj, result);
            return result;
        }

        public void Map(Slot332StartGameModel source, StartGameResponse target)
        {
            // Ids follow bet order, so bets [100, 500, 1000] get ids 0, 1, 2; Select is lazy, so
            // the counter advances only as ToList enumerates, once per bet.
            var betId = 0;
            target.gameFeatures = source.Bets.Select(b =>
            {
                var f = new GameFeature(){ value = b};
                f.id = betId++;
                f.type = GameFeatureType.UserSpecific.ToString();
                return f;
            }).ToList();

            if (source.TypedBet!=null)
            {
                var type = source.TypedBet.Mode.ParseValuedEnum(BetType.None);
                // Only a mode parsed as Edited copies the value; any other mode leaves
                // typedBetValue unset.
                if (type == BetType.Edited)
                {
                    target.typedBetValue = source.TypedBet.Value;
                }
            }
            
            // These fields are set to the same constants on every call, whatever the source holds.
            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = new List<PaytableItem>();
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;
            var stub = new SpinResult();
            // If no bet equals LastBet, for example LastBet 250 with bets [100, 500], the stub
            // gets an empty GameFeature; when bet values repeat, the first matching feature is
            // used.
            var storeGameFeatures = target.gameFeatures.FirstOrDefault(i=>i.value==source.LastBet)??new GameFeature();
            stub.betMultiplier = new GameFeature();
            stub.features = new List<FeatureMessage>();
            stub.viewReels = source.ViewReels;
            stub.bet = storeGameFeatures;
            stub.freeSpins = source.CurrentFreeSpinAmount;
            stub.totalFreeSpins = source.TotalFreeSpinAmount;
            // The accumulated win goes into the freeSpinsAmount field of the stub.
            stub.freeSpinsAmount = source.AccumulatedWin;

            // DynamicMaxBet is non-null only when the route provider saw HigherMaxBet set, so the
            // feature message is added only in that case.
            if (source.DynamicMaxBet != null)
            {
                stub.features.Add(new FeatureMessage()
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object>() { new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet) }
                });
            }

            target.lastSpinResult = stub;
        }
    }
}
