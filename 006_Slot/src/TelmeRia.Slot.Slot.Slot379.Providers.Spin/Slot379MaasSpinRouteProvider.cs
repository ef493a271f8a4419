/*
 * Converts a regular spin response DTO into the shared spin model used by the spin response
 * provider. The injected providers build the grid and the win lines, free spin counters default to
 * zero when absent, and the remaining fields are copied across.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot379.Providers.Spin
{
    public class Slot379MaasSpinRouteProvider : IProvider<Slot379MaasSpinResponse, Slot379MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;

        public Slot379MaasSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public Slot379MaasSpinModel ConvertObject(Slot379MaasSpinResponse obj)
        {
            var res = new Slot379MaasSpinModel();
            Map(obj, res);
            return res;
        }

        public void Map(Slot379MaasSpinResponse source, Slot379MaasSpinModel target)
        {
            // Route, GameField, WinInfo, WinType and UserBalance are read without null checks, so
            // the response must carry all of them.
            target.NextRoute = source.Route.Next;

            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            // Set count of reels, based on source reels, because it is not supplied by maas
            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = target.ViewReels.Count;
            }
            // Unlike in the free spin route, this call runs even when Combinations is null, which
            // leaves that case to the win lines provider.
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;

            // FREESPINS INFORMATION 

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // True only when the free spin block exists and its total is above zero; a block with
            // a total of 0 yields false.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            // Zero stands for no replacement icon when the response has no replacement data.
            target.MysteryFakeReelsIconIdReplacement = source.ReplaceIconsByPositions?.IconId ?? 0;
            target.ShapeGuaranteed = source.ShapeGuaranteed?.shapeGuaranteedTriggered ?? false;
            target.Watermarks = source.Watermarks;
        }
    }
}
