/*
 * Builds a Slot401 spin model from the server spin response. The reels are converted and passed
 * through Transpose. The split-icon and scatter-icon providers then rewrite them in place, so the
 * win lines and the client see the swapped icons. After that, wins, balance, bet, free-spin
 * counters and respin data are copied across.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot401.Model;
using TelmeRia.Slot.Slot.Slot401.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Providers.Shared;
using Monosyne.Ext;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Providers.Spin
{
    public class Slot401MaasSpinRouteProvider : IProvider<Slot401MaasSpinResponse, Slot401MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly Slot401SplitIconFeatureProvider _splitIconFeatureProvider;
        private readonly Slot401ScatIconFeatureProvider _scatIconFeatureProvider;
        private readonly Slot355NewStickyIconsProvider _stickyIconsProvider;

        public Slot401MaasSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            Slot401SplitIconFeatureProvider splitIconFeatureProvider,
            Slot355NewStickyIconsProvider stickyIconsProvider,
            Slot401ScatIconFeatureProvider scatIconFeatureProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _splitIconFeatureProvider = splitIconFeatureProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _scatIconFeatureProvider = scatIconFeatureProvider;
        }

        public Slot401MaasSpinModel ConvertObject(Slot401MaasSpinResponse obj)
        {
            var spin = new Slot401MaasSpinModel();
            Map(obj, spin);
            return spin;
        }

        public void Map(Slot401MaasSpinResponse source, Slot401MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The feature providers below index ViewReels[i][j], so the positions they record
            // refer to this transposed layout.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            // Must exist before CheckForScatIconFeature runs, since that method adds to it with
            // Add and would fail on a missing map.
            target.ReSpinStickyIconReplacements = new Dictionary<KeyValuePair<int, int>, int>();
            // Runs before the scatter check, so split icons have already become the first
            // free-spin symbol by the time prize icons are counted.
            _splitIconFeatureProvider.CheckForFreeSpinSplitIconFeature(target);
            _scatIconFeatureProvider.CheckForScatIconFeature(target);
            // The reel count is written onto the source combinations before WinLinesProvider
            // converts them. Null combinations are passed on unchanged.
            if (source.Combinations != null)
                source.Combinations.ReelCount = target.ViewReels.Count;

            target.MysteryIcon = source.MysteryIcon;
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            // Parsed through ParseValuedEnum, with ExtraWinType.NONE as the second argument.
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.NONE);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;

            // Without a free-spin block, both counts are 0 and IsAnyFreeSpins is false.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.RespinsWon = source.RespinsWon;
            // InitialStickyIcons stays unset when the response carries no new sticky icons.
            if (source.NewStickyIcons != null)
            {
                target.InitialStickyIcons = _stickyIconsProvider.ConvertObject(source.NewStickyIcons);
            }
        }
    }
}
