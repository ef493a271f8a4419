/*
 * Converts the start game response DTO into the start game model. Bet keys are parsed into
 * numbers, and the dynamic max bet model is built only when the response flags it. Reels, free
 * spin data, the social jackpot bonus and the other fields are converted or copied. The result
 * feeds the start game response provider.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model;

namespace TelmeRia.Slot.Slot.Slot379.Providers.StartGame
{
    public class Slot379StartGameRouteProvider : IProvider<Slot379MaasStartGameResponse, Slot379MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;
        
        public Slot379StartGameRouteProvider(
            ViewReelsProvider viewReelsProvider,
            SocialJackpotBonusProvider socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot379MaasStartGameModel ConvertObject(Slot379MaasStartGameResponse obj)
        {
            var sgm = new Slot379MaasStartGameModel();
            Map(obj, sgm);

            return sgm;
        }

        public void Map(Slot379MaasStartGameResponse source, Slot379MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Each key must parse as a long or long.Parse throws; the order follows the
            // enumeration of source.Bets.Bets.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            
            // Null here means no dynamic max bet, which makes the response provider skip its
            // DYNAMIC_MAX_BETS feature.
            target.DynamicMaxBet = source.Bets.HigherMaxBet
                ? new DynamicMaxBetModel() { OriginalMaxBet = source.Bets.OriginalMaxBet }
                : null;
            
            target.LastBet = source.Bets.LastBet;
            // With no bet in the response, TypedBet keeps the model's default.
            if (source.Bet != null)
            {
                target.TypedBet = source.Bet;
            }
            
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
            // The grid is used as converted, without the Transpose step the spin routes apply.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            // The pay table is always empty here, and the response provider copies it as is.
            target.PayTable = new List<PaytableItem>();
            target.FreeSpins = source.FreeSpins;
            target.TotalFreeSpinAmount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.MysteryFakeReelsIconIdReplacement = source.ReplaceIconsByPositions?.IconId ?? 0;
            target.ShapesPositions = source.ShapesPositions;
            target.Watermarks = source.Watermarks;
            target.SuperFreeSpinsInfo = source.SuperFreeSpinsInfo;
            target.Jackpots = source.Jackpots;
        }
    }
}
