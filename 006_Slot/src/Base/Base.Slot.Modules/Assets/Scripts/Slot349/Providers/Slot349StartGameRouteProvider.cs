/*
 * Builds the Slot349 start-game model from the server's start-game response. It fills the bet
 * list, optional dynamic max bet, initial reels and scatter paytable, plus free-spin, re-spin and
 * jackpot state. The social jackpot bonus goes through its own converter. ConvertObject creates a
 * model and calls Map. GetPayTableItems turns scatter icon values into paytable entries named with
 * the KEY format. Unlike the spin providers, these reels are stored without transposing.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot349.Model;
using Slots.Common.API.Model.Machine;
using SmartBet = Slots.Common.API.Model.SmartBet;

namespace TelmeRia.Slot.Slot.Slot349.Providers
{
    public class Slot349StartGameRouteProvider : IProvider<Slot349MaasStartGameResponse, Slot349MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISocialJackpotBonusConvertor _socialJackpotBonusProvider;
        /// <summary>
        /// Format for paytable item names: icon id 7 yields "SCAT_7".
        /// </summary>
        private const string KEY = "SCAT_{0}";
        
        public Slot349StartGameRouteProvider(ISocialJackpotBonusConvertor socialJackpotBonusProvider, ViewReelsProvider viewReelsProvider)
        {
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
            _viewReelsProvider = viewReelsProvider;
        }
        
        public Slot349MaasStartGameModel ConvertObject(Slot349MaasStartGameResponse obj)
        {
            var model = new Slot349MaasStartGameModel();
            Map(obj, model);

            return model;
        }

        public void Map(Slot349MaasStartGameResponse source, Slot349MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;

            // Each bet key is parsed as a long in enumeration order. A non-numeric key throws
            // FormatException.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            if (source.Bet != null) 
                target.TypedBet = source.Bet;

            // Stays null unless HigherMaxBet is set; when created, it carries only OriginalMaxBet.
            target.DynamicMaxBet = !source.Bets.HigherMaxBet
                ? null
                : new DynamicMaxBetModel
                {
                    OriginalMaxBet = source.Bets.OriginalMaxBet
                };

            target.LastBet = source.Bets.LastBet;
            // Kept in the converter's orientation, with no Transpose call here.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);

            target.PayTable = GetPayTableItems(source.ScatIcons);
            target.FreeSpins = source.FreeSpins;
            // FreeSpins is dereferenced directly, so the response must include it.
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;

            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.Jackpots = source.Jackpots;
            target.ReSpinMode = source.ReSpinMode;
            target.ReSpins = source.ReSpins;
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);

            if (source.JackPotReSpinPrizes != null) 
                target.JackPotReSpinPrizes = source.JackPotReSpinPrizes;
        
            if (source.Progressions != null)
                target.Progressions = source.Progressions;

            // ReSpins is already copied unconditionally above. Only the derived RespinCount waits
            // for it to be non-null.
            if (source.ReSpins != null)
                target.RespinCount = source.ReSpins.CurrentReSpinAmount;

            if (source.Accumulations != null)
                target.Accumulations = source.Accumulations;

            if (source.UserBalance != null)
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        }

        /// <summary>
        /// Produces one item per scatter icon, each with a single-element prizes list. For example,
        /// icon 3 with value 50 gives id 3, name "SCAT_3" and prizes [50]. An empty ScatIcons gives
        /// an empty list. The parameter type comes from the Slot336 DTO namespace.
        /// </summary>
        public List<PaytableItem> GetPayTableItems(Slot336.Api.Dto.StartGame.Slot336MaasPayTable payTableModel)
        {
            var items = new List<PaytableItem>();

            foreach (var item in payTableModel.ScatIcons)
            {
                items.Add(new PaytableItem
                {
                    id = item.IconId,
                    name = string.Format(KEY, item.IconId),
                    prizes = new List<int> {item.Value}
                });
            }

            return items;
        }
    }
}
