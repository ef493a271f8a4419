/*
 * Turns a server free-spin response DTO into the slot's spin model. ConvertObject creates a fresh
 * model and delegates to Map, which can also fill an existing one. Optional response blocks fall
 * back to zero, an empty list or the target's current value when they are absent. The reel and
 * win-line conversions go to injected providers, and scatter wheel prizes go to
 * Slot354ScatWheelPrizesProvider.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot354.Providers.FreeSpins
{
    public class Slot354MaasFreeSpinRouteProvider : IProvider<Slot354MaasFreeSpinResponse, Slot354MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly Slot354ScatWheelPrizesProvider _scatWheelPrizesProvider;

        public Slot354MaasFreeSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider, Slot354ScatWheelPrizesProvider scatWheelPrizesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _scatWheelPrizesProvider = scatWheelPrizesProvider;
        }

        public Slot354MaasSpinModel ConvertObject(Slot354MaasFreeSpinResponse obj)
        {
            var result = new Slot354MaasSpinModel();
            Map(obj, result);
            return result;
        }
        
        public void Map(Slot354MaasFreeSpinResponse source, Slot354MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The converted grid is transposed, so the count of the result is used below as the
            // reel count.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum<ExtraWinType>(ExtraWinType.None);
            // Missing free-spin, accumulated-win and free-spin-won blocks all become 0 instead of
            // throwing.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            // WinLines is always set to a list, empty when there are no combinations, so consumers
            // never see null.
            target.WinLines = new List<Line>();
            if (source.Combinations != null)
            {
                // This writes into the source DTO, and it must happen before conversion so the
                // converter sees the reel count of the transposed grid.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            var accumulations = source.Accumulations;
            // When no balance block is sent, BalanceInCoins keeps the value the target already
            // had.
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            if (source.FreeSpinsUpgrade != null)
            {
                target.IsFreeSpinsScatterUpgrade = source.FreeSpinsUpgrade.Scatter;
            }

            target.ReSpinCount = source.ReSpins?.CurrentReSpinCounter ?? 0;

            // LockedZones and the wheel prize fields also keep their previous values when absent;
            // in ConvertObject that is the new model's defaults.
            if (source.LockedZones != null)
                target.LockedZones = source.LockedZones;
            
            if (source.ScatWheelPrizes != null)
            {
                target.ScatWheelPrizes = _scatWheelPrizesProvider.Convert(source.ScatWheelPrizes);
                target.EndRespinWheelWonPrize = _scatWheelPrizesProvider.ConvertWheelWonPrize(source.ScatWheelPrizes);
            }
        }
    }
}
