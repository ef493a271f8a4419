/*
 * Builds Slot369MaasSpinModel from a Slot369MaasSpinResponse using the injected reel and win-line
 * providers. ConvertObject creates a new model and fills it through Map.
 */
#nullable disable
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using JetBrains.Annotations;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot369.Api.Providers.Spin
{
    [UsedImplicitly]
    public class Slot369MaasSpinRouteProvider : IProvider<Slot369MaasSpinResponse, Slot369MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;

        public Slot369MaasSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public Slot369MaasSpinModel ConvertObject(Slot369MaasSpinResponse obj)
        {
            var result = new Slot369MaasSpinModel();
            Map(obj, result);
            return result;
        }

        public void Map(Slot369MaasSpinResponse source, Slot369MaasSpinModel target)
        {
            // Route must be non-null; Next is read without a check.
            target.NextRoute = source.Route.Next;
            // The reel grid is transposed, so a 3 by 5 grid becomes 5 by 3. ViewReels.Count
            // therefore becomes the reel count used below.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            // Combinations receives the reel count before win lines are converted, so this must
            // run after the reel step. A null Combinations is passed on to the win-line provider
            // unchanged.
            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = target.ViewReels.Count;
            }

            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.Frames = source.Frames;
            target.WinAmount = source.WinInfo.WinAmount;
            // The win type string is parsed to ExtraWinType, falling back to None.
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            // Zero when no free spins were won on this spin.
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            // Counters fall back to 0 without a free-spin block, so IsAnyFreeSpins needs both the
            // block and a total above 0.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0L;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
        }
    }
}
