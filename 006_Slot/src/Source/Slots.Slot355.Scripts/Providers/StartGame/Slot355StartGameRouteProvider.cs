/*
 * Converts the server's start game response into the slot's start game model. Route, bets,
 * balance, typed bet, free spins, accumulated win and power spin data are copied over. View reels,
 * progressions and previous sticky icons are converted through injected providers. When previous
 * sticky icons exist, their replacement icons are written into the converted view reels, so the
 * restored reels already show the sticky symbols.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model;
using Slots.Common.API.Model.Machine;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Providers.Replacements;

namespace TelmeRia.Slot.Slot.Slot355.Providers.StartGame
{
    public class Slot355StartGameRouteProvider : TelmeRia.Core.ReelNetAPI.IProvider<Slot355MaasStartGameResponse, Slot355MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ProgressStateProvider _progressStateProvider;
        private readonly Slot355PreviousStickyIconsProvider _previousStickyIconsProvider;
        private readonly Slot355ViewReelsReplacementsProvider _viewReelsReplacementsProvider;

        public Slot355StartGameRouteProvider(
            ViewReelsProvider viewReelsProvider,
            ProgressStateProvider progressStateProvider,
            Slot355PreviousStickyIconsProvider previousStickyIconsProvider,
            Slot355ViewReelsReplacementsProvider viewReelsReplacementsProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _progressStateProvider = progressStateProvider;
            _previousStickyIconsProvider = previousStickyIconsProvider;
            _viewReelsReplacementsProvider = viewReelsReplacementsProvider;
        }
        
        public Slot355MaasStartGameModel ConvertObject(Slot355MaasStartGameResponse obj)
        {
            var target = new Slot355MaasStartGameModel();
            Map(obj, target);
            
            return target;
        }

        public void Map(Slot355MaasStartGameResponse source, Slot355MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Bet amounts come from the keys of the bets collection, parsed as long. A key that is
            // not a number throws FormatException.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            // DynamicMaxBet stays null unless HigherMaxBet is set. The response provider relies on
            // that null to skip the dynamic max bet feature.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new DynamicMaxBetModel
            {
                OriginalMaxBet = source.Bets.OriginalMaxBet
            } : null;
            target.LastBet = source.Bets.LastBet;

            if (source.Bet != null)
            {
                target.TypedBet = source.Bet;
            }
            
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }
            
            // View reels must be converted before the sticky block below, which writes replacement
            // icons into this array.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
                
            // The pay table always starts empty; no entries are mapped from the server response.
            target.PayTable = new List<PaytableItem>();
            target.FreeSpins = source.FreeSpins;
            // FreeSpins is dereferenced here, so a response without free spins throws
            // NullReferenceException.
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;

            // A missing accumulated win becomes 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;

            if (source.Progressions != null)
            {
                target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            }

            if (source.PreviousStickyIcons != null)
            {
                target.RestoredStickyIcons = _previousStickyIconsProvider.ConvertObject(source.PreviousStickyIcons);
                target.ViewReelsReplacement = _viewReelsReplacementsProvider.ConvertObject(source.PreviousStickyIcons);
                // Each replacement overwrites one cell at [Reel][Line] with its drawable index. A
                // replacement outside the reel grid throws IndexOutOfRangeException.
                target.ViewReelsReplacement.Replacements.ForEach(replacement => target.ViewReels[replacement.Reel][replacement.Line] = replacement.DrawableIndex);
            }
            
            // When the server sends no icon replacement by positions, the id is 0.
            target.MysteryFakeReelsIconIdReplacement = source.ReplaceIconsByPositions?.IconId ?? 0;
            
            //Power Spin
            if (source.PowerSpin != null)
            {
                target.PowerSpin = source.PowerSpin;
            }
        }
    }
}
