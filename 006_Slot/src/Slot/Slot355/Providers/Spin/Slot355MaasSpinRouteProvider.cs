/*
 * Turns a base-game spin response into a Slot355MaasSpinModel. Map copies route, reels,
 * combinations, win data, balance, bet and free-spin counters, hands each optional section to its
 * sub-provider only when present, and finally passes the filled model to the view-reels updater.
 * ConvertObject creates an empty model and runs Map on it.
 */
using TelmeRia.Slot.Slot.Slot355.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot355.Features;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Replacements;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot355.Providers.Spin
{
    public class Slot355MaasSpinRouteProvider : IProvider<Slot355MaasSpinResponse, Slot355MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly Slot355NewStickyIconsProvider _stickyIconsProvider;
        private readonly Slot355PreviousStickyIconsProvider _previousStickyIconsProvider;
        private readonly Slot355ViewReelsReplacementsProvider _viewReelsReplacementsProvider;
        private readonly Slot355IconsReplacementProvider _iconsReplacementProvider;
        private readonly Slot355ViewReelsUpdater _viewReelsUpdater;

        public Slot355MaasSpinRouteProvider(
        ViewReelsProvider reelsProvider,
        WinLinesProvider winLinesProvider,
        ProgressUpdateProvider progressUpdateProvider,
        Slot355NewStickyIconsProvider stickyIconsProvider,
        Slot355PreviousStickyIconsProvider previousStickyIconsProvider,
        Slot355ViewReelsReplacementsProvider viewReelsReplacementsProvider,
        Slot355IconsReplacementProvider iconsReplacementProvider,
        Slot355ViewReelsUpdater viewReelsUpdater
        )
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

        public Slot355MaasSpinModel ConvertObject(Slot355MaasSpinResponse obj)
        {
            var target = new Slot355MaasSpinModel();
            Map(obj, target);
            return target;
        }

        /// <summary>
        /// Route, GameField, WinInfo, WinType and UserBalance are dereferenced without null checks,
        /// so the response must carry them.
        /// </summary>
        public void Map(Slot355MaasSpinResponse source, Slot355MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The converted reels are transposed; their Count becomes the reel count given to the
            // combinations.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            if (source.Combinations != null)
            {
                // Writes the reel count onto the source DTO, so the input is changed, and the same
                // combinations object is then kept on the model.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.Combinations = source.Combinations;
            }

            // This call sits outside the null check, so the win-lines provider also receives
            // Combinations when it is null.
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            // An unrecognised win-type value falls back to ExtraWinType.None.
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            // Missing free-spin sections map to 0.
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // True only when the free-spin section exists and its total is above 0; for example,
            // total 0 gives false. Slot355MaasSpinResponseProvider requires this flag before it
            // reports a free-spin start.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;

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
                // The previous sticky icons feed both the restored sticky icons and the reel-cell
                // replacements.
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
