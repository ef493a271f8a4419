/*
 * Maps a free-spin server response onto a Slot401MaasSpinModel. Map sets ViewReels first because
 * the tall-wild check, the split and scatter icon providers, and the win-line reel count all read
 * it. Counts and wins fall back to 0 when their response sections are null, while the balance and
 * initial sticky icons stay unset when absent. ConvertObject applies the same mapping to a fresh
 * model.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;
using TelmeRia.Slot.Slot.Slot401.Providers.Shared;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot401.Providers.FreeSpins
{
    public class Slot401MaasFreeSpinRouteProvider : IProvider<Slot401MaasFreeSpinResponse, Slot401MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly Slot401MainConfig _mainConfig;
        private readonly Slot401SplitIconFeatureProvider _splitIconFeatureProvider;
        private readonly Slot401ScatIconFeatureProvider _scatIconFeatureProvider;
        private readonly Slot355NewStickyIconsProvider _stickyIconsProvider;

        public Slot401MaasFreeSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            Slot401MainConfig mainConfig,
            Slot401SplitIconFeatureProvider splitIconFeatureProvider,
            Slot401ScatIconFeatureProvider scatIconFeatureProvider,
            Slot355NewStickyIconsProvider stickyIconsProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _mainConfig = mainConfig;
            _splitIconFeatureProvider = splitIconFeatureProvider;
            _scatIconFeatureProvider = scatIconFeatureProvider;
            _stickyIconsProvider = stickyIconsProvider;
        }

        public Slot401MaasSpinModel ConvertObject(Slot401MaasFreeSpinResponse obj)
        {
            var spinModel = new Slot401MaasSpinModel();
            Map(obj, spinModel);

            return spinModel;
        }

        public void Map(Slot401MaasFreeSpinResponse source, Slot401MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // After Transpose the outer index is the reel, which the tall-wild check and the
            // ReelCount below rely on.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.ReSpinStickyIconReplacements = new Dictionary<KeyValuePair<int, int>, int>();
            CheckForFreeSpinTallWildSymbolFeature(target);
            _splitIconFeatureProvider.CheckForFreeSpinSplitIconFeature(target);
            _scatIconFeatureProvider.CheckForScatIconFeature(target);

            // WinAmount takes the accumulated win, so it always equals FreeSpinAccumulatedWin.
            target.WinAmount = source.AccumulatedWin?.Value ?? 0;
            // WinType is read without a null guard, so the response must carry it.
            target.WinType = source.WinType.WinType.ParseValuedEnum<ExtraWinType>();
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            // Empty by default, so a response without combinations yields no win lines instead of
            // null.
            target.WinLines = new List<Line>();

            if (source.Combinations != null)
            {
                // The source DTO is changed in place so the win-line converter knows the reel
                // count.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }
            
            target.RespinsWon = source.RespinsWon;
            
            if (source.NewStickyIcons != null)
            {
                target.InitialStickyIcons = _stickyIconsProvider.ConvertObject(source.NewStickyIcons);
            }

        }

        /// <summary>
        /// Lists, in ascending order, each reel that holds the first configured wild icon. The
        /// break stops at the first hit, so a reel appears only once. Example: wilds on reel 1 at
        /// rows 0 and 2 and on reel 3 give [1, 3]. WildIcons needs at least one entry.
        /// </summary>
        private void CheckForFreeSpinTallWildSymbolFeature(Slot401MaasSpinModel model)
        {
            model.FreeSpinTallWildSymbolFeatureActive = new List<int>();
            for (int i = 0; i < model.ViewReels.Count; i++)
            {
                for (int j = 0; j < model.ViewReels[i].Count; j++)
                {
                    if (model.ViewReels[i][j] == _mainConfig.Icons.WildIcons[0])
                    {
                        model.FreeSpinTallWildSymbolFeatureActive.Add(i);
                        break;
                    }
                }
            }
        }
    }
}
