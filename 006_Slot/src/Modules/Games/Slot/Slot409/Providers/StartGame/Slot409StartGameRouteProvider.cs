/*
 * Turns the start-game response into a Slot409MaasStartGameModel: ConvertObject creates an empty
 * model and Map fills it. Map copies the route, bets, balance, free-spin and win totals itself,
 * and hands reels, milestones, re-spin counters, chest rewards and the social jackpot bonus to
 * injected convertors. The game field must become ViewReels before the chest step, because chest
 * positions are resolved against a transposed copy of those reels. Absent optional blocks fall
 * back to fixed values such as 0 or 1, or leave fields at their defaults.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Providers.Convertors;
using TelmeRia.Shared.Maas.Providers;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;

namespace TelmeRia.Slot.Slot.Slot409.Providers.StartGame
{
    public class Slot409StartGameRouteProvider : IProvider<Slot409MaasStartGameResponse, Slot409MaasStartGameModel>
    {
        private readonly Slot409ReSpinsCounterConvertor _reSpinsCounterConvertor;
        private readonly Slot409ChestConvertor _chestConvertor;
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly Slot409BowlConvertor _bowlConvertor;
        private readonly ISocialJackpotBonusConvertor _socialJackpotBonusProvider;

        public Slot409StartGameRouteProvider(Slot409ReSpinsCounterConvertor reSpinsCounterConvertor,
                                             Slot409ChestConvertor chestConvertor,
                                             ViewReelsProvider viewReelsProvider, Slot409BowlConvertor bowlConvertor,
                                             ISocialJackpotBonusConvertor socialJackpotBonusProvider)
        {
            _reSpinsCounterConvertor = reSpinsCounterConvertor;
            _chestConvertor = chestConvertor;
            _viewReelsProvider = viewReelsProvider;
            _bowlConvertor = bowlConvertor;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot409MaasStartGameModel ConvertObject(Slot409MaasStartGameResponse obj)
        {
            Slot409MaasStartGameModel slot409MaasStartGameModel = new Slot409MaasStartGameModel();
            Map(obj, slot409MaasStartGameModel);
            return slot409MaasStartGameModel;
        }

        public void Map(Slot409MaasStartGameResponse source, Slot409MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Each bet Key string is parsed with long.Parse, so a non-numeric key throws
            // FormatException; the list keeps the source collection's enumeration order.
            target.Bets =
                new List<long>(source.Bets.Bets.Select(i => long.Parse(i.Key)));
            // A dynamic max bet model is created only when HigherMaxBet is set; otherwise the
            // field is null.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new Shared.Maas.Model.DynamicMaxBetModel()
            {
                OriginalMaxBet = source.Bets.OriginalMaxBet
            } : null;
            target.LastBet = source.Bets.LastBet;
            
            if (source.UserStatus != null)
            {
                target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            }
            
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            
            target.FreeSpins = source.FreeSpins;
            target.TotalFreeSpinAmount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            // A missing LinesCount block counts as one line.
            target.LinesCount = source.LinesCount?.linesCount ?? 1;
            target.PayTable = GetPayTableItems(source.ScatIcons);
            target.MilestonesConfigurationModel = _bowlConvertor.Convert(source.MilestonesConfiguration);
            target.MilestonesModel = _bowlConvertor.Convert(source.Milestones);
            // A multiplier of 0 is read as 1, so 0 becomes 1 while 3 stays 3.
            target.BetMultiplier = source.BetMultiplier == 0 ? 1 : source.BetMultiplier;

            // The re-spin convertor writes its counters straight into target and returns nothing.
            _reSpinsCounterConvertor.Convert(source.ReSpins, target);
            target.RespinMode = source.RespinMode?.Id ?? 0;
            if (source.ChestRewards != null)
            {
                // ViewReels is stored untransposed here, so a transposed grid is passed. This
                // matches the layout the spin mappers store in ViewReels, which the chest
                // convertor indexes as viewReels[reel][icon].
                target.ChestRewards =
                    _chestConvertor.Convert(source.ChestRewards, target.ViewReels.Transpose());
            }
            
            target.CollectedWinSum = source.CollectedWinSum;
            
            target.CommunalJackpotsBonusModel =
                _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
        }

        /// <summary>
        /// Builds one pay-table entry per scatter icon, each with a single prize. For example,
        /// IconId 5 with Value 100 gives id 5, name "SCAT_5" and prizes [100].
        /// </summary>
        private List<PaytableItem> GetPayTableItems(Api.Dto.CashIcon.Slot409PayTable payTableModel)
        {
            var collection = new List<PaytableItem>();

            foreach (var item in payTableModel.ScatIcons)
            {
                collection.Add(new PaytableItem
                {
                    id = item.IconId,
                    name = $"SCAT_{item.IconId}",
                    prizes = new List<int>
                    {
                        item.Value
                    }
                });
            }

            return collection;
        }
    }
}
