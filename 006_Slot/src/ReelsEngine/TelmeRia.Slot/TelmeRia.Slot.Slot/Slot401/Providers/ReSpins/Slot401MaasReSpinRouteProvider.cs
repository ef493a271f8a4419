/*
 * Maps a respin server response onto a Slot401MaasSpinModel. Alongside reels, wins and free-spin
 * counts, it carries the respin accumulated win, respin data, social jackpot and IsAnyFreeSpins.
 * New sticky icons trigger parsing of major jackpot positions and scatter replacement of landed
 * cash icons. Previous sticky icons are restored, and the scatter provider works out their
 * replacements. Absent sections leave the matching model fields unset, except counts and wins,
 * which default to 0.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;
using TelmeRia.Slot.Slot.Slot401.Providers.Shared;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot401.Providers.ReSpins
{
    public class Slot401MaasReSpinRouteProvider : IProvider<Slot401MaasReSpinResponse, Slot401MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly Slot355NewStickyIconsProvider _stickyIconsProvider;
        private readonly Slot355PreviousStickyIconsProvider _previousStickyIconsProvider;
        private readonly Slot401ScatIconFeatureProvider _scatIconFeatureProvider;

        public Slot401MaasReSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            Slot355NewStickyIconsProvider stickyIconsProvider,
            Slot355PreviousStickyIconsProvider previousStickyIconsProvider,
            Slot401ScatIconFeatureProvider scatIconFeatureProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _previousStickyIconsProvider = previousStickyIconsProvider;
            _scatIconFeatureProvider = scatIconFeatureProvider;
        }

        public Slot401MaasSpinModel ConvertObject(Slot401MaasReSpinResponse obj)
        {
            var spinModel = new Slot401MaasSpinModel();
            Map(obj, spinModel);

            return spinModel;
        }

        public void Map(Slot401MaasReSpinResponse source, Slot401MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            // Both win fields take the accumulated win, so they are always equal.
            target.WinAmount = source.AccumulatedWin?.Value ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.WinType = source.WinType.WinType.ParseValuedEnum<ExtraWinType>();
            target.ReSpinStickyIconReplacements = new Dictionary<KeyValuePair<int, int>, int>();

            target.WinLines = new List<Line>();
            target.ReSpinAccumulatedWin = source.ReSpinAccumulatedWin;
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // True only when the free-spin section exists and its total is above zero; a section
            // with a total of 0 gives false.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;

            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            if (source.Combinations != null)
            {
                // Sets ReelCount on the source DTO so the win-line converter uses the transposed
                // reel count.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            // The scatter replacement runs last here, after the new sticky icons and major jackpot
            // positions are on target.
            if (source.NewStickyIcons != null)
            {
                target.ReSpinsNewStickyIcons = _stickyIconsProvider.ConvertObject(source.NewStickyIcons);
                ConvertRespinsMajorJackpotIcons(source, target);
                _scatIconFeatureProvider.ReplaceLandedCashIconWithScatIcon(target);
            }

            if (source.PreviousStickyIcons != null)
            {
                target.RestoredStickyIcons = _previousStickyIconsProvider.ConvertObject(source.PreviousStickyIcons);
                // The scatter provider gets the raw previous sticky DTO as well as the target.
                _scatIconFeatureProvider.GetRestoredStickyIconsReplacement(source.PreviousStickyIcons, target);
            }

            target.Respins = source.Respins;
            target.SocialJackpot = source.SocialJackpot;
        }

        /// <summary>
        /// Only called when new sticky icons are present; with no ReplacedPositions the field is
        /// left as it was. Each entry is split on '_', with part 1 as the reel and part 2 as the
        /// row, and part 0 ignored: "a_2_1" gives Point(2, 1). An entry with fewer than three parts
        /// or a non-numeric part throws.
        /// </summary>
        private void ConvertRespinsMajorJackpotIcons(Slot401MaasReSpinResponse source, Slot401MaasSpinModel target)
        {
            if (source.ReplacedPositions != null)
            {
                target.ReSpinsMajorJackpotReplacedIcons =
                    new Slot355StickyIconsModel(new List<Point>());
                foreach (var replacedPosition in source.ReplacedPositions)
                {
                    var list = replacedPosition.Split('_');
                    var reelIndex = int.Parse(list[1]);
                    var rowIndex = int.Parse(list[2]);
                    target.ReSpinsMajorJackpotReplacedIcons.Positions.Add(new Point(reelIndex, rowIndex));
                }
            }
        }
    }
}
