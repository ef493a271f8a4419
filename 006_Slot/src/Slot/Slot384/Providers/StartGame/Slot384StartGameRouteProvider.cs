/*
 * Maps the raw start game reply into the Slot384 start game model. It copies route, bet, balance,
 * game field, free spin, milestone, pick bonus and jackpot data, and derives the view reels and
 * the social jackpot bonus through injected converters. The resulting model is the input the start
 * game response provider consumes.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot384.Model;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Core;

namespace TelmeRia.Slot.Slot.Slot384.Providers.StartGame
{
    public class Slot384StartGameRouteProvider : IProvider<Slot384MaasStartGameResponse, Slot384MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISocialJackpotBonusConvertor _jackpotBonusConvertor;

        public Slot384StartGameRouteProvider(ViewReelsProvider viewReelsProvider,
            ISocialJackpotBonusConvertor jackpotBonusConvertor)
        {
            _viewReelsProvider = viewReelsProvider;
            _jackpotBonusConvertor = jackpotBonusConvertor;
        }

        public Slot384MaasStartGameModel ConvertObject(Slot384MaasStartGameResponse obj)
        {
            var model = new Slot384MaasStartGameModel();
            Map(obj, model);

            return model;
        }

        public void Map(Slot384MaasStartGameResponse source, Slot384MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Bet values arrive in string form as the Key of each bet entry and are parsed to
            // long; a key that is not a valid number makes long.Parse throw.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            // DynamicMaxBet stays null unless HigherMaxBet is set, and the response provider adds
            // its dynamic max bet feature only when it is not null.
            target.DynamicMaxBet = source.Bets.HigherMaxBet
                ? new DynamicMaxBetModel
                {
                    OriginalMaxBet = source.Bets.OriginalMaxBet
                } : null;
            target.LastBet = source.Bets.LastBet;
            // Optional parts are copied only when present, so a null source part leaves whatever
            // the target already holds.
            if (source.Bet != null)
            {
                target.TypedBet = source.Bet;
            }
            if (source.UserStatus != null)
            {
                target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            }
            target.GameField = source.GameField;
            target.CommunalJackpotsBonusModel = _jackpotBonusConvertor.ConvertObject(source.SocialJackpotBonus);
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            // The pay table is always set to an empty list here.
            target.PayTable = new List<PaytableItem>();
            target.FreeSpins = source.FreeSpins;
            // Missing free spin or accumulated win data becomes zero.
            target.TotalFreeSpinAmount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0L;
            if (source.Milestones != null)
            {
                target.Milestones = source.Milestones;
            }
            if (source.PickBonusData != null)
            {
                target.PickBonusData = source.PickBonusData;
            }
            if (source.Jackpots != null)
            {
                target.Jackpots = source.Jackpots;
            }
        }
    }
}
