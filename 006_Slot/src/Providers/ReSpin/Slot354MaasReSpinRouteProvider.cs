/*
 * Converts a re-spin server response into the same spin model that ordinary spins produce, so
 * later steps can handle both the same way. ConvertObject creates an empty model and hands it to
 * Map. Map always copies the route and reels, and fills every other section only when the response
 * carries it, otherwise leaving the model's own value. Converting reels, win lines, sticky
 * positions and wheel prizes is left to the injected providers.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot354.Providers.ReSpin
{
    public class Slot354MaasReSpinRouteProvider : IProvider<Slot354MaasReSpinResponse, Slot354MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot354PositionsProvider _positionsProvider;
        private readonly Slot354ScatWheelPrizesProvider _scatWheelPrizesProvider;

        public Slot354MaasReSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider, ISlot354PositionsProvider positionsProvider, Slot354ScatWheelPrizesProvider scatWheelPrizesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _positionsProvider = positionsProvider;
            _scatWheelPrizesProvider = scatWheelPrizesProvider;
        }

        public Slot354MaasSpinModel ConvertObject(Slot354MaasReSpinResponse obj)
        {
            var target = new Slot354MaasSpinModel();
            Map(obj, target);
            return target;
        }

        public void Map(Slot354MaasReSpinResponse source, Slot354MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The converted grid is transposed before it is stored. Its Count here is also what
            // the win-line step below receives as the reel count, so this line must run first.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            if (source.WinInfo != null)
            {
                target.WinAmount = source.WinInfo.WinAmount;
            }

            if (source.WinType != null)
            {
                target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.NONE);
            }

            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            // Missing free-spin or accumulated-win blocks become 0 rather than keeping earlier
            // values. Both accumulated-win fields get the same number.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            // Starts as an empty list, so WinLines is never null when the response has no
            // combinations.
            target.WinLines = new List<Line> { };
            if (source.ReSpins != null)
            {
                target.ReSpinCount = source.ReSpins.CurrentReSpinCounter;
            }

            if (source.Combinations != null)
            {
                // Writes into the incoming response object itself, so the win-line converter can
                // read the reel count from the combinations it is given.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            if (source.NewStickyIcons != null)
            {
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }
            
            if (source.LockedZones != null)
            {
                target.LockedZones = source.LockedZones;
            }
            
            if (source.ScatWheelPrizes != null)
            {
                target.ScatWheelPrizes = _scatWheelPrizesProvider.Convert(source.ScatWheelPrizes);
                // Both the prize list and the won prize come from the same wheel-prize block.
                target.EndRespinWheelWonPrize = _scatWheelPrizesProvider.ConvertWheelWonPrize(source.ScatWheelPrizes);
            }
            
            if (source.SocialJackpot != null)
            {
                target.SocialJackpot = source.SocialJackpot;
            }
            
            if (source.ReSpinWinSum != null)
            {
                target.ReSpinWinSumAmount = source.ReSpinWinSum.WinAmount;
            }
        }
    }
}
