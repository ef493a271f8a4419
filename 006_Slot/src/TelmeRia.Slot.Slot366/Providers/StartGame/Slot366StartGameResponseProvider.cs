/*
 * Builds the common start-game response that the client receives, starting from the Slot366 start
 * model. Bets become numbered game features, the pay table and the session's user level and status
 * are copied, and a last spin result is synthesized from the saved reels, free-spin counters,
 * progress, respin state and jackpots. Progress is converted through the injected progress
 * converter, and the respin mode id is looked up in the respin info provider, so both must be able
 * to handle the model's values. A dynamic max bet feature is appended only when the model carries
 * one.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot366.Providers.StartGame
{
   

    public class Slot366StartGameResponseProvider : IProvider<Slot366MaasStartGameModel, StartGameResponse>
    {
        private readonly IGameSession _gameSession;
        private readonly ISlot355MaasProgressProvider _progressConverter;
        private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;

        public Slot366StartGameResponseProvider(IGameSession gameSession,
            ISlot355MaasProgressProvider progressConverter,
            ISlot366RespinsInfoProvider respinsInfoProvider)
        {
            _gameSession = gameSession;
            _progressConverter = progressConverter;
            _respinsInfoProvider = respinsInfoProvider;
        }

        public StartGameResponse ConvertObject(Slot366MaasStartGameModel obj)
        {
            StartGameResponse target = new StartGameResponse();
            Map(obj, target);
            return target;
        }

        public void Map(Slot366MaasStartGameModel source, StartGameResponse target)
        {
            int betId = 0;
            // betId is incremented inside the projection, so ids follow list order: bets 100, 500
            // and 1000 become features with ids 0, 1 and 2. ToList runs the projection once, so
            // the counter advances once per bet.
            target.gameFeatures = source.Bets.Select(b => new GameFeature{value = b, id = betId++, type = GameFeatureType.Bet.ToString()}).ToList();

            // typedBetValue is filled only when a typed bet exists and its mode parses to Free;
            // any other mode leaves the field unset.
            if (source.TypedBet is null == false && source.TypedBet.Mode.ParseValuedEnum(BetType.Regular) == BetType.Free)
            {
                target.typedBetValue = source.TypedBet.Value;
            }

            target.linesCount = 1;
            target.bonusGameCompleted = true;
            target.payTable = source.PayTable;
            target.userLevel = _gameSession.UserLevel;
            target.userStatus = _gameSession.UserStatus;
            SpinResult spinResult = new SpinResult();
            // The current bet is found by value among the features just built. If BetModel is null
            // or its value is not in the list, an empty GameFeature is used instead.
            GameFeature bet = target.gameFeatures.FirstOrDefault(i => i.value == source.BetModel?.Value) ?? new GameFeature();
            spinResult.betMultiplier = new GameFeature();
            spinResult.features = new System.Collections.Generic.List<FeatureMessage>();
            spinResult.viewReels = source.ViewReels;
            spinResult.bet = bet;
            target.lastSpinResult = spinResult;
            spinResult.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
            spinResult.freeSpinsAmount = source.AccumulatedWin;
            spinResult.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;
            spinResult.progressiveStates = _progressConverter.CreateProgressiveState(source.ProgressState);
            spinResult.reSpinCount = source.ReSpin?.ReSpinCounter?.ReSpinCount ?? 0;
            // With no respin the id is 0. Otherwise First throws when no configured respin mode
            // matches the model's mode.
            spinResult.reSpinModeId = source.ReSpin == null ? 0 : _respinsInfoProvider.RespinModes.First(x => x.Mode == source.ReSpin?.ReSpinMode).Id;
            // The JACKPOTS feature is always added, even when there are no jackpot entries, and it
            // comes before the optional DYNAMIC_MAX_BETS feature in the list.
            AddJackpotFeature(spinResult, ConvertJackpotToFeature(source.Jackpots));

            if (source.DynamicMaxBet is null == false)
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
        /// Copies each jackpot id with its multiplier cast to long, so any fractional part is
        /// dropped. An empty source list gives a message with an empty jackpot list.
        /// </summary>
        private Slots.Common.API.Model.Machine.Jackpot.JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
        {
            Slots.Common.API.Model.Machine.Jackpot.JackpotMessage jackpots = new Slots.Common.API.Model.Machine.Jackpot.JackpotMessage()
            {
                Jackpots = new System.Collections.Generic.List<Slots.Common.API.Model.Machine.Jackpot.JackpotItemMessage>()
            };

            foreach (var item in sourceJackpots.JackpotsInfo)
            {
                jackpots.Jackpots.Add(new Slots.Common.API.Model.Machine.Jackpot.JackpotItemMessage()
                {
                    Id = item.JackpotId,
                    Value = (long)item.Multiplier,
                });
            }

            return jackpots;
        }

        private void AddJackpotFeature(Slots.Common.API.Model.Machine.SpinResult spin, Slots.Common.API.Model.Machine.Jackpot.JackpotMessage jackpot)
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
