/*
 * Converts a free-spin server response into the Slot366MaasSpinModel that
 * Slot366MaasSpinResponseProvider later turns into a SpinResponse. Reels, win lines and
 * progression state go through injected shared providers. Optional counters fall back to zero and
 * win lines to an empty list. Optional blocks missing from the response leave the matching model
 * fields untouched.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot366.Providers.FreeSpins
{
    public class Slot366MaasFreeSpinRouteProvider
        : IProvider<Slot366MaasFreeSpinResponse, Slot366MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ProgressStateProvider _progressStateProvider;

        public Slot366MaasFreeSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ProgressStateProvider progressStateProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _progressStateProvider = progressStateProvider;
        }

        /// <summary>
        /// Builds a fresh model and fills it through Map, so both entry points share one mapping.
        /// </summary>
        public Slot366MaasSpinModel ConvertObject(Slot366MaasFreeSpinResponse obj)
        {
            var model = new Slot366MaasSpinModel();
            Map(obj, model);

            return model;
        }

        public void Map(Slot366MaasFreeSpinResponse source, Slot366MaasSpinModel target)
        {
            // Route, GameField, WinInfo and WinType are read without null checks, so every
            // free-spin response must carry them; FreeSpins, AccumulatedWin and FreeSpinWon are
            // optional and map to 0 when absent.
            target.NextRoute = source.Route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.WinLines = new System.Collections.Generic.List<Line>();

            if (source.Combinations != null)
            {
                // ReelCount comes from the outer count of the already transposed reels, so this
                // must run after ViewReels is set; without Combinations the empty list assigned
                // above stays.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }
            
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            if (source.Progressions != null)
            {
                target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            }
        }
    }
}
