/*
 * Converts a normal spin server response into the slot's spin model. ConvertObject creates the
 * model and calls Map. Map converts and transposes the reels, feeds their count into the
 * combinations before converting win lines, and copies win, balance, bet, free-spin, re-spin and
 * locked-zone data. Unlike the re-spin converter, it reads the route, win info, win type and user
 * balance without null checks, so those blocks must be present.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot354.Providers.Spin
{
    public class Slot354MaasSpinRouteProvider : IProvider<Slot354MaasSpinResponse, Slot354MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;  
        private readonly WinLinesProvider _winLinesProvider;
        private readonly Slot354ScatWheelPrizesProvider _scatWheelPrizesProvider;

        public Slot354MaasSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider, Slot354ScatWheelPrizesProvider scatWheelPrizesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _scatWheelPrizesProvider = scatWheelPrizesProvider;
        }

        public Slot354MaasSpinModel ConvertObject(Slot354MaasSpinResponse obj)
        {
            var target = new Slot354MaasSpinModel();
            Map(obj, target);
            return target;
        }

        public void Map(Slot354MaasSpinResponse source, Slot354MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            // The reel count comes from the transposed grid and is written into the response
            // object before the win-line converter reads it.
            if (source.Combinations != null)source.Combinations.ReelCount = target.ViewReels.Count;
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            // Unrecognised win-type strings fall back to NONE.
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.NONE);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // True only when a free-spin block exists with a positive total; a block whose total
            // is 0 counts as no free spins.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.ReSpinCount = source.ReSpins?.CurrentReSpinCounter ?? 0;
            
            // Copied as is, so a missing block leaves LockedZones null.
            target.LockedZones = source.LockedZones;

            if (source.ScatWheelPrizes != null)
            {
                target.ScatWheelPrizes = _scatWheelPrizesProvider.Convert(source.ScatWheelPrizes);
                target.EndRespinWheelWonPrize = _scatWheelPrizesProvider.ConvertWheelWonPrize(source.ScatWheelPrizes);
            }
        }
    }
}
