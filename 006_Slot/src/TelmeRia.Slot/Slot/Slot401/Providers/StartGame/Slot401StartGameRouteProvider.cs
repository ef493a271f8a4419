/*
 * Builds a Slot401 start-game model from the server start-game response. Bet keys are parsed into
 * numbers, and the reels, free spins, respins, jackpots and accumulated wins are copied. Scatter
 * icons become pay-table rows, and the social jackpot bonus is converted. When the response
 * carries previous sticky icons, it rebuilds both the restored sticky model and the map of
 * replaced icons, so a resumed respin round can show what sat under each scatter.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;
using TelmeRia.Slot.Slot.Slot401.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Providers.Shared;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using Slots.Common.API;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;

namespace TelmeRia.Slot.Slot.Slot401.Providers.StartGame
{
    public class Slot401StartGameRouteProvider : IProvider<Slot401MaasStartGameResponse, Slot401MaasStartGameModel>
    {
        /// <summary>
        /// Pay-table names are formed from this, so an icon with id 7 is named SCAT_7.
        /// </summary>
        private const string ScatTemplate = "SCAT_{0}";
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly Slot355PreviousStickyIconsProvider _previousStickyIconsProvider;
        private readonly Slot401ScatIconFeatureProvider _scatIconFeatureProvider;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;

        public Slot401StartGameRouteProvider(
            ViewReelsProvider viewReelsProvider,
            Slot355PreviousStickyIconsProvider previousStickyIconsProvider,
            Slot401ScatIconFeatureProvider scatIconFeatureProvider,
            SocialJackpotBonusProvider socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _previousStickyIconsProvider = previousStickyIconsProvider;
            _scatIconFeatureProvider = scatIconFeatureProvider;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot401MaasStartGameModel ConvertObject(Slot401MaasStartGameResponse obj)
        {
            var startGame = new Slot401MaasStartGameModel();
            Map(obj, startGame);
            return startGame;
        }

        public void Map(Slot401MaasStartGameResponse source, Slot401MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Every bet key must be a numeric string or long.Parse throws. The list keeps the
            // order in which the bet collection enumerates.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            // Set only when HigherMaxBet is true. The start-game response provider adds its
            // dynamic max bet feature only for a non-null value.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new DynamicMaxBetModel { OriginalMaxBet = source.Bets.OriginalMaxBet } : null;
            target.LastBet = source.Bets.LastBet;
            // Reels are used as converted, without the Transpose call that the spin route applies.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            target.PayTable = GetPayTableItems(source.ScatIcons);
            target.FreeSpins = source.FreeSpins;
            target.TotalFreeSpinAmount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // A missing accumulated win becomes 0. A missing free-spin block gives a total of 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.MysteryIcon = source.MysteryIcon;
            target.Respins = source.Respins;
            target.Jackpots = source.Jackpots;
            target.ReSpinAccumulatedWin = source.ReSpinAccumulatedWin;
            // Balance keeps the model's default when no user status is sent.
            if (source.UserStatus != null)
            {
                target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            }
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
            if (source.PreviousStickyIcons != null)
            {
                // Created only on this branch, and before the scatter provider adds entries to it.
                // Without previous sticky icons, the map keeps the model's default.
                target.ReSpinStickyIconReplacements = new Dictionary<KeyValuePair<int, int>, int>();
                target.RestoredStickyIcons = _previousStickyIconsProvider.ConvertObject(source.PreviousStickyIcons);

                _scatIconFeatureProvider.GetStartGameStickyIconsReplacement(source.PreviousStickyIcons, target);
            }
        }

        /// <summary>
        /// Each scatter icon becomes one row holding its id, a SCAT_ name and a single prize equal
        /// to its value. A null list makes the loop throw.
        /// </summary>
        private List<Slot401PaytableItem> GetPayTableItems(List<Slot401MaasPayTableItem> items)
        {
            var palyTableItems = new List<Slot401PaytableItem>();

            foreach (var item in items)
            {
                palyTableItems.Add(new Slot401PaytableItem
                {
                    id = item.IconId,
                    name = string.Format(ScatTemplate, item.IconId),
                    prizes = new List<double> { item.Value }
                });
            }

            return palyTableItems;
        }
    }
}
