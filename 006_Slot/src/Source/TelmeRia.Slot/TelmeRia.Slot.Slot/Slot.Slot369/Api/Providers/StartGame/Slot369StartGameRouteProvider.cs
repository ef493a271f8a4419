/*
 * Builds Slot369MaasStartGameModel from the start-game response. It copies route, bets, reels,
 * balance, free spins, jackpots and stored frames, and converts the social jackpot bonus through
 * the injected convertor. When the next route is reSpin, it also marks the model as a scatter
 * resume with a fixed free-spin setup.
 */
#nullable disable
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using JetBrains.Annotations;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot369.Api.Providers.StartGame
{
    [UsedImplicitly]
    public class Slot369StartGameRouteProvider : IProvider<Slot369MaasStartGameResponse, Slot369MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISocialJackpotBonusConvertor _jackpotBonusConvertor;

        public Slot369StartGameRouteProvider(
            ViewReelsProvider viewReelsProvider,
            ISocialJackpotBonusConvertor jackpotBonusConvertor)
        {
            _viewReelsProvider = viewReelsProvider;
            _jackpotBonusConvertor = jackpotBonusConvertor;
        }

        public Slot369MaasStartGameModel ConvertObject(Slot369MaasStartGameResponse obj)
        {
            var result = new Slot369MaasStartGameModel();
            Map(obj, result);
            return result;
        }

        public void Map(Slot369MaasStartGameResponse source, Slot369MaasStartGameModel target)
        {
            // Route must be non-null; it is dereferenced here and again in the reSpin check.
            target.NextRoute = source.Route.Next;

            if (source.Bets != null)
            {
                // Each bet entry's Key is parsed as a long, so key "500" becomes 500; a
                // non-numeric key makes long.Parse throw.
                target.Bets = source?.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
                // DynamicMaxBet is created only when HigherMaxBet is set, carrying the original
                // maximum; otherwise it is null.
                target.DynamicMaxBet = source.Bets.HigherMaxBet
                    ? new DynamicMaxBetModel()
                    {
                        OriginalMaxBet = source.Bets.OriginalMaxBet
                    }
                    : null;
                target.LastBet = source.Bets.LastBet;
            }

            // TypedBet stays null when the response has no Bet.
            if (source.Bet != null)
            {
                target.TypedBet = source.Bet;
            }

            // Unlike the spin provider, these reels are not transposed.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            target.PayTable = new List<PaytableItem>();
            
            // Without UserStatus the balance stays 0; UserBalance is never read.
            if (source.UserStatus != null)
            {
                target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            }

            target.FramesRecovery = source.StoredFrames;
            
            // FreeSpins is shared by reference with the response, so the reSpin branch also
            // changes the response object. It must be non-null, since the next line reads it
            // unchecked.
            target.FreeSpins = source.FreeSpins;
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;
            // Zero when the response has no accumulated win.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? default;
            target.Jackpots = source.Jackpots;
            target.SocialJackpot = source.SocialJackpot;
            target.CommunalJackpotsBonusModel = _jackpotBonusConvertor.ConvertObject(source.SocialJackpotBonus);

            // A session resuming on reSpin is shown as a scatter entry: free spins are forced to 6
            // of 6 and mode id 1. This overwrites the counters just copied.
            if (source.Route.Next == "reSpin")
            {
                target.Scatter = true;
                target.IsAnyFreeSpins = true;
                target.FreeSpins.CurrentFreeSpinAmount = 6;
                target.FreeSpins.TotalFreeSpinAmount = 6;

                target.FreeSpinMode = new Slot369FreeSpinsModeIdDto();
                target.FreeSpinMode.modeId = 1;
            }
        }
    }
}
