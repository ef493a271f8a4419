/*
 * Turns a free-spin response from the server into the shared Slot369MaasSpinModel. ConvertObject
 * fills a new model through Map. Map copies the route, reels, win and jackpot data, then each
 * optional section only when it is present.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot369.Providers.FreeSpins
{
    public class Slot369MaasFreeSpinsRouteProvider : IProvider<Slot369MaasFreeSpinResponse, Slot369MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;

        public Slot369MaasFreeSpinsRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider
            )
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public Slot369MaasSpinModel ConvertObject(Slot369MaasFreeSpinResponse obj)
        {
            var spinModel = new Slot369MaasSpinModel();
            Map(obj, spinModel);

            return spinModel;
        }

        public void Map(Slot369MaasFreeSpinResponse source, Slot369MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The converted grid is transposed before it is stored. The ReelCount set below is
            // taken from this transposed list.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            target.SocialJackpot = source.SocialJackpot;
            target.WinType = target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.NoExtra, true);

            // When FreeSpins, AccumulatedWin, FreeSpinWon or UserBalance is null, the matching
            // target fields are left untouched. A fresh model from ConvertObject keeps its
            // defaults, while a reused target keeps its old values.
            if (source.FreeSpins != null)
            {
                target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
                target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            }

            if (source.AccumulatedWin != null)
            {
                target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            }


            if (source.FreeSpinWon != null)
            {
                target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            }

            // Win lines start as an empty list, so a response without combinations gives no lines
            // rather than null.
            target.WinLines = new System.Collections.Generic.List<Line>();
            target.Frames = source.Frames;

            if (source.Combinations != null)
            {
                // This writes to the response object itself and needs ViewReels to be set already.
                // With a 5-column field, the win-line conversion receives ReelCount 5.
                source.Combinations.ReelCount = target.ViewReels.Count;

                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }
        }
    }
}
