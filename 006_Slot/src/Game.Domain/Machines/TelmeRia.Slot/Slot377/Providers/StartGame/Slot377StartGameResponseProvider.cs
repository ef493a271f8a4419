/*
 * Builds the client start-game reply from the start-game model. Map lists every configured bet as
 * a numbered BET feature and fills table-level settings from the model and the game session. It
 * then builds a lastSpinResult that restores the reels, selected bet, free-spin state, jackpots,
 * progression state and dynamic max-bet flag. Feature entries are appended in a fixed order:
 * jackpots first, then the max-bet entry.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot377.Providers.Progressions;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using Slots.Common.API.Model.Machine.Jackpot;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot377.Providers.StartGame
{
    public class Slot377StartGameResponseProvider : IProvider<Slot377MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;
        private readonly ISlot377MaasProgressProvider _progressProvider;

        public Slot377StartGameResponseProvider(IGameSession gameSession, ISlot377MaasProgressProvider progressProvider)
        {
            _gameSession = gameSession;
            _progressProvider = progressProvider;
        }

        public StartGameResponse ConvertObject(Slot377MaasStartGameModel obj)
        {
            var response = new StartGameResponse();

            Map(obj, response);

            return response;
        }

        public void Map(Slot377MaasStartGameModel source, StartGameResponse target)
        {
            // betId++ inside Select runs once per bet while ToList enumerates, so bets 100, 500
            // and 1000 get ids 0, 1 and 2 in input order.
            var betId = 0;

            target.gameFeatures = source.Bets
                .Select(b =>
                    new GameFeature
                    {
                        value = b,
                        id = betId++,
                        type = GameFeatureType.BET.ToString()
                    })
                .ToList();

            // The typed bet is copied only when its mode parses to total-bet; any other mode, or
            // no typed bet, leaves typedBetValue unset.
            if (source.TypedBet is not null &&
                source.TypedBet.Mode.ParseValuedEnum(default(BetType)) == BetType.BetTypeTotal)
            {
                target.typedBetValue = source.TypedBet.Value;
            }

            // These two values are fixed for this machine, whatever the model holds.
            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;

            var spinResult = new SpinResult();

            // The previous bet is found by matching LastBet against the bet values; if it is not
            // among them, an empty GameFeature is sent instead of null.
            var bet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();

            spinResult.betMultiplier = new GameFeature();
            spinResult.features = new List<FeatureMessage>();
            spinResult.viewReels = source.ViewReels;
            spinResult.bet = bet;
            target.lastSpinResult = spinResult;

            // FreeSpins is dereferenced without a check, so the model must always carry it.
            spinResult.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            spinResult.freeSpinsAmount = source.AccumulatedWin;

            spinResult.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;

            if (source.Jackpots is not null)
            {
                AddJackpotFeature(spinResult, ConvertJackpotToFeature(source.Jackpots));
            }

            // Progressive states are built here with CreateProgressiveState; spins later call
            // UpdateProgressiveState.
            if (source.ProgressState is not null)
            {
                spinResult.progressiveStates = _progressProvider.CreateProgressiveState(source.ProgressState);
            }

            // DynamicMaxBet is set only when the start-game route saw a higher max bet. When
            // present, its original limit travels with a true flag.
            if (source.DynamicMaxBet is not null)
            {
                spinResult.features.Add(new()
                {
                    triggerType = "DYNAMIC_MAX_BETS",
                    values = new()
                    {
                        new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet)
                    },
                });
            }
        }

        /// <summary>
        /// Each jackpot becomes an item with its id and its multiplier cast to long. The cast
        /// truncates any fractional part toward zero, so 2.5 would be sent as 2.
        /// </summary>
        private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
        {
            var destJackpot = new JackpotMessage { Jackpots = new List<JackpotItemMessage>() };

            foreach (var jp in sourceJackpots.JackpotsInfo)
            {
                destJackpot.Jackpots.Add(new()
                {
                    Id = jp.JackpotId,
                    Value = (long)jp.Multiplier
                });
            }

            return destJackpot;
        }

        /// <summary>
        /// Wraps the whole jackpot message as the only value of a JACKPOTS feature.
        /// </summary>
        private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
        {
            spin.features.Add(new()
            {
                triggerType = "JACKPOTS",
                values = new() { jackpot }
            });
        }
    }
}
