/*
 * Builds the common StartGameResponse from the Slot384 start game model. Bets become numbered bet
 * variant features, and the session supplies user level and status. A last spin result is rebuilt
 * from the stored view reels, the last bet, the free spin counts and the accumulated win.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot384.Model;
using Monosyne.Core;
using Monosyne.Ext;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;
using _GameFeature = Slots.Common.API.Model.Machine.GameFeature;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
namespace TelmeRia.Slot.Slot.Slot384.Providers.StartGame
{
    public class Slot384StartGameResponseProvider : IProvider<Slot384MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;

        public Slot384StartGameResponseProvider(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public StartGameResponse ConvertObject(Slot384MaasStartGameModel obj)
        {
            var response = new StartGameResponse();
            Map(obj, response);
            return response;
        }

        public void Map(Slot384MaasStartGameModel source, StartGameResponse target)
        {
            var betId = 0;
            // Ids follow list order, so bets [100, 500, 1000] become features 0, 1 and 2; ToList
            // enumerates the sequence once, so the counter advances in order.
            target.gameFeatures = source.Bets.Select(b =>
            {
                var feature = new _GameFeature { value = b };
                feature.id = betId++;
                feature.type = GameFeatureType.betVariants.ToString();
                return feature;
            }).ToList();

            // typedBetValue is set only when a typed bet is present and its Mode parses to Typed;
            // Regular is passed as the fallback value for the parse.
            if (source.TypedBet != null && source.TypedBet.Mode.ParseValuedEnum(TelmeRia.Shared.Maas.Model.Bet.BetType.Regular, true) == TelmeRia.Shared.Maas.Model.Bet.BetType.Typed)
            {
                target.typedBetValue = source.TypedBet.Value;
            }

            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;

            var lastSpinResult = new SpinResult();
            // If LastBet matches no bet value, the spin result gets an empty feature rather than
            // null.
            var bet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new _GameFeature();

            lastSpinResult.betMultiplier = new _GameFeature();
            lastSpinResult.features = new List<FeatureMessage>();
            lastSpinResult.viewReels = source.ViewReels;
            lastSpinResult.bet = bet;

            target.lastSpinResult = lastSpinResult;

            lastSpinResult.totalFreeSpins = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // freeSpinsAmount carries the accumulated win, not a spin count, and missing free
            // spins data gives zero for both counts.
            lastSpinResult.freeSpinsAmount = source.AccumulatedWin;
            lastSpinResult.freeSpins = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;

            if (source.DynamicMaxBet != null)
            {
                lastSpinResult.features.Add(new FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object> { new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet) }
                });
            }
        }
    }
}
