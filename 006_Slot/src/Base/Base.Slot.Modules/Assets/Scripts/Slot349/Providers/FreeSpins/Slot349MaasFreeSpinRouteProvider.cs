/*
 * Converts a free-spin server response into the shared Slot349 spin model. ConvertObject builds a
 * new model and delegates to Map, which can also fill an existing one. The nullable free-spin,
 * accumulated-win and won-spins sections fall back to zero. Route, GameField, WinInfo and WinType
 * are read directly and must be present.
 */
#nullable enable
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot349.Providers.FreeSpins {
    public class Slot349MaasFreeSpinRouteProvider : IProvider<Slot349MaasFreeSpinResponse, Slot349MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;

        public Slot349MaasFreeSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public Slot349MaasSpinModel ConvertObject(Slot349MaasFreeSpinResponse obj)
        {
            var model = new Slot349MaasSpinModel();
            Map(obj, model);

            return model;
        }
        
        public void Map(Slot349MaasFreeSpinResponse source, Slot349MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The converted grid is transposed before it is stored. Its outer count is later used
            // as the reel count for win lines.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            target.WinAmount = source.WinInfo.WinAmount;

            // 0 is passed to ParseValuedEnum as its fallback argument.
            target.WinType = source.WinType.WinType.ParseValuedEnum<ExtraWinType>(0);

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;

            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            
            // WinLines starts as an empty list, so it is never null when Combinations is absent.
            target.WinLines = new List<Line>();
            if (source.Combinations != null)
            {
                // Writes the reel count back onto the response's combinations object before
                // converting it. This needs ViewReels to be set first.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            // Accumulations and BalanceInCoins are overwritten only when present, so a reused
            // target keeps its earlier values otherwise.
            if (source.Accumulations != null)
                target.Accumulations = source.Accumulations;
            
            if (source.UserBalance != null)
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        }
    }
}
