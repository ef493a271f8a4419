/*
 * Converts the server's start-game response into the game's start-game model: bets, last bet and
 * bet mode, view reels, free spins, accumulated win and repeat prize, balance and communal jackpot
 * bonus. If the response reports a wheel status with at least one wheel, the first wheel is
 * converted. A Bonus383StartWheelModel is then stored in shared data storage under
 * "BonusStartData" for later use. ConvertObject creates a new model and delegates to Map.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Providers.Spin;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot383.Providers.StartGame
{
    public class Slot383StartGameRouteProvider : IProvider<Slot383MaasStartGameResponse, Slot383MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly Slot383ExternalBonusConvertor _externalBonusConvertor;
        private readonly ISocialJackpotBonusConvertor _socialJackpotBonusProvider;

        public Slot383StartGameRouteProvider(
            ViewReelsProvider viewReelsProvider,
            ISlotSharedDataStorage sharedDataStorage,
            Slot383ExternalBonusConvertor externalBonusConvertor,
            ISocialJackpotBonusConvertor socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _sharedDataStorage = sharedDataStorage;
            _externalBonusConvertor = externalBonusConvertor;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot383MaasStartGameModel ConvertObject(Slot383MaasStartGameResponse obj)
        {
            var model = new Slot383MaasStartGameModel();

            Map(obj, model);
            
            return model;
        }

        public void Map(Slot383MaasStartGameResponse source, Slot383MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Bets arrive as dictionary keys that hold numbers as text, and they are parsed to
            // long in enumeration order. A key that is not a number makes long.Parse throw.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new DynamicMaxBetModel { OriginalMaxBet = source.Bets.OriginalMaxBet } : null;
            target.LastBet = source.Bets.LastBet;
            // Without a bet section, the model falls back to the last bet value with
            // BetType.Astro.
            target.BetModel = source.Bet != null
                ? new TypedBetModel { Value = source.Bet.Value, BetType = source.Bet.Mode.ParseValuedEnum<BetType>() }
                : new TypedBetModel { Value = source.Bets.LastBet, BetType = BetType.Astro };
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            target.PayTable = new List<PaytableItem>();
            target.FreeSpins = source.FreeSpins;
            target.TotalFreeSpinAmount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            // A missing bet multiplier counts as 1. A repeat prize of 200 with multiplier 3
            // becomes 600, and without a multiplier it stays 200.
            target.AccumulatedCoinsRepeatPrize = source.AccumulatedCoinsRepeatPrize * (source.BetMultiplier?.Multiplier ?? 1);

            if (source.UserStatus != null)
            {
                target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            }

            // The social jackpot converter receives the bonus section as it is, even when it is
            // null.
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);

            var wheelStartDto = source.WheelsStatus?.Wheels.FirstOrDefault();

            // Without a wheel, the method stops here, leaving Wheel unset and writing no bonus
            // start data.
            if (source.WheelsStatus == null || wheelStartDto == null)
            {
                return;
            }
            
            target.Wheel = _externalBonusConvertor.Convert(wheelStartDto);
            // The same multiplier default of 1 scales RepeatedPrize, so it matches
            // AccumulatedCoinsRepeatPrize on the model.
            var betMultiplier = source.BetMultiplier?.Multiplier ?? 1;
            var bonusStartModel = new Bonus383StartWheelModel
            {
                WheelModel = target.Wheel,
                CurrentSpinCount = wheelStartDto.CurrentCounter,
                TotalSpinCount = wheelStartDto.TotalCounter,
                BetMultiplier = betMultiplier,
                AccumulatedWinAmount = source?.AccumulatedWin?.Value ?? 0,
                RepeatedPrize = source.AccumulatedCoinsRepeatPrize * betMultiplier,
                IsMaxBet = source.MaxBet?.MaxBet ?? false,
            };

            // This is the same key the spin route provider writes when a spin initializes a wheel.
            _sharedDataStorage.Set("BonusStartData", bonusStartModel);
        }
    }
}
