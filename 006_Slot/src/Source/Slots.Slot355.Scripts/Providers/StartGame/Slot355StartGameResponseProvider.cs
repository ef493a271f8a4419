/*
 * Builds the common start game response from the slot's start game model. Bets become bet game
 * features numbered from zero in list order. The last spin result is rebuilt from the view reels,
 * the matching bet feature, free spin counts, accumulated win, progressive states, power spin data
 * and an optional dynamic max bet feature message. ConvertObject creates a fresh response and
 * fills it through Map, so Map can also be used to fill an existing target.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model.Bet;
using Slots.Common;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using FeatureMessage = Slots.Common.API.Model.Machine.FeatureMessage;

namespace TelmeRia.Slot.Slot.Slot355.Providers.StartGame
{
    public class Slot355StartGameResponseProvider : TelmeRia.Core.ReelNetAPI.IProvider<Slot355MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;
        private readonly ISlot355MaasProgressProvider _progressConverter;

        public Slot355StartGameResponseProvider(IGameSession gameSession, ISlot355MaasProgressProvider progressConverter)
        {
            _gameSession = gameSession;
            _progressConverter = progressConverter;
        }

        public StartGameResponse ConvertObject(Slot355MaasStartGameModel obj)
        {
            var target = new StartGameResponse();
            Map(obj, target);

            return target;
        }

        public void Map(Slot355MaasStartGameModel source, StartGameResponse target)
        {
            // The counter is incremented inside the Select projection, and ToList enumerates it
            // exactly once. Bets [100, 500, 1000] therefore become features with ids 0, 1 and 2.
            var betId = 0;
            target.gameFeatures = source.Bets.Select(b => new GameFeature
            {
                value = b,
                id = betId++,
                type = Core.ReelNetAPI.GameFeatureType.Bet.ToString()
            }).ToList();

            // The mode string is parsed with default(BetType) as the second argument, and the
            // typed bet value is copied only when the result is BetType.Bet.
            if (source.TypedBet != null && source.TypedBet.Mode.ParseValuedEnum(default(BetType)) == BetType.Bet)
            {
                target.typedBetValue = source.TypedBet.Value;
            }

            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;

            
            var lastSpin = new SpinResult();
            // The bet feature is found by value. With LastBet 500 and the bets above, this is the
            // feature with id 1. When no bet matches, an empty GameFeature is used, so
            // lastSpin.bet is never null.
            var betMultiplier = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();
            // betMultiplier is set to an empty feature whatever the matched bet is.
            lastSpin.betMultiplier = new GameFeature();
            lastSpin.features = new List<FeatureMessage>();
            lastSpin.viewReels = source.ViewReels;
            lastSpin.bet = betMultiplier;
            target.lastSpinResult = lastSpin;

            // source.FreeSpins is dereferenced without a check, so the model must always carry a
            // free spins object.
            lastSpin.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            lastSpin.freeSpinsAmount = source.AccumulatedWin;
            lastSpin.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;

            // Progressive states stay unset when the model has no progress state.
            if (source.ProgressState != null)
            {
                lastSpin.progressiveStates = _progressConverter.CreateProgressiveState(source.ProgressState);
            }

            // Map from specific power spin model to the common model
            if (source.PowerSpin != null)
            {
                lastSpin.PowerSpin = new PowerPlayModel
                {
                    Bets = source.PowerSpin.Bets,
                    CurrentLiquidPercent = source.PowerSpin.CurrentLiquidPercent,
                };
            }

            // The route provider sets DynamicMaxBet only when the server reports a higher max bet;
            // in that case a feature message carrying the original max bet and a true flag is
            // added.
            if (source.DynamicMaxBet != null)
            {
                lastSpin.features.Add(new FeatureMessage
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new List<object>
                    {
                        new Core.ReelNetAPI.DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet),
                    },
                });
            }
        }
    }
}
