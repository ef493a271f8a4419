/*
 * Turns a free-spin server response into a Slot355MaasSpinModel. Map copies the route, reels, win
 * data and free-spin counters, hands each optional section to its sub-provider only when present,
 * and ends by passing the filled model to the view-reels updater. ConvertObject just creates an
 * empty model and runs Map on it.
 */
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Features;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Replacements;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Shared.Maas.Providers;
using Monosyne.Ext;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Providers.FreeSpins
{
    using ReelNetAPI = TelmeRia.Core.ReelNetAPI;

    public class Slot355MaasFreeSpinRouteProvider : ReelNetAPI.IProvider<Slot355MaasFreeSpinResponse, Slot355MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly Slot355NewStickyIconsProvider _stickyIconsProvider;
        private readonly Slot355PreviousStickyIconsProvider _previousStickyIconsProvider;
        private readonly Slot355ViewReelsReplacementsProvider _viewReelsReplacementsProvider;
        private readonly Slot355IconsReplacementProvider _iconsReplacementProvider;
        private readonly Slot355ViewReelsUpdater _viewReelsUpdater;

        public Slot355MaasFreeSpinRouteProvider(
        ViewReelsProvider reelsProvider,
        WinLinesProvider winLinesProvider,
        ProgressUpdateProvider progressUpdateProvider,
        Slot355NewStickyIconsProvider stickyIconsProvider,
        Slot355PreviousStickyIconsProvider previousStickyIconsProvider,
        Slot355ViewReelsReplacementsProvider viewReelsReplacementsProvider,
        Slot355IconsReplacementProvider iconsReplacementProvider,
        Slot355ViewReelsUpdater viewReelsUpdater)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _previousStickyIconsProvider = previousStickyIconsProvider;
            _viewReelsReplacementsProvider = viewReelsReplacementsProvider;
            _iconsReplacementProvider = iconsReplacementProvider;
            _viewReelsUpdater = viewReelsUpdater;
        }

        public Slot355MaasSpinModel ConvertObject(Slot355MaasFreeSpinResponse obj)
        {
            var target = new Slot355MaasSpinModel();
            Map(obj, target);
            return target;
        }

        /// <summary>
        /// Route, GameField, WinInfo and WinType are dereferenced without null checks, so the
        /// response must carry them.
        /// </summary>
        public void Map(Slot355MaasFreeSpinResponse source, Slot355MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // Reels are converted, then transposed; the Count of the transposed result is used as
            // the reel count for win lines below.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            // An unrecognised win-type value falls back to ExtraWinType.None.
            target.WinType = EnumExtensions.ParseValuedEnum(source.WinType.WinType, ReelNetAPI.ExtraWinType.None);
            // Missing free-spin, accumulated-win or free-spin-won sections all map to 0 rather
            // than failing.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            // Defaulting to an empty list keeps WinLines non-null when the response has no
            // combinations.
            target.WinLines = new List<ReelNetAPI.Model.Line>();

            if (source.Combinations != null)
            {
                // Writes the reel count onto the source DTO before conversion, so the input object
                // is changed by this call.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            // When the balance section is absent, BalanceInCoins keeps whatever value the target
            // already had.
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            if (source.Progressions != null)
            {
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
            }

            if (source.NewStickyIcons != null)
            {
                target.NewStickyIcons = _stickyIconsProvider.ConvertObject(source.NewStickyIcons);
            }

            if (source.PreviousStickyIcons != null)
            {
                // The previous sticky icons feed two outputs: the restored sticky icons and the
                // list of reel-cell replacements.
                target.RestoredStickyIcons = _previousStickyIconsProvider.ConvertObject(source.PreviousStickyIcons);
                target.ViewReelsReplacements = _viewReelsReplacementsProvider.ConvertObject(source.PreviousStickyIcons);
            }

            if (source.Explosions != null)
            {
                target.CoilsExplosionTableReplacements = _iconsReplacementProvider.ConvertObject(source.Explosions);
            }            

            // A missing replacement section gives an icon id of 0.
            target.MysteryFakeReelsIconIdReplacement = source.ReplaceIconsByPositions?.IconId ?? 0;
            // Called last, so the updater receives the fully mapped model.
            _viewReelsUpdater.Update(target);
        }
    }
}
