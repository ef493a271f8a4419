/*
 * Converts a free-spin response from the game service into the same Slot361MaasSpinModel that the
 * ordinary spin route produces, so both paths end in the one spin response conversion. Reel
 * symbols go through the injected ViewReelsProvider and then Transpose. Win lines go through
 * WinLinesProvider, which first needs the reel count of the transposed grid. Optional blocks that
 * are absent become zero or leave the target field untouched.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot361.Providers.FreeSpins
{
    public class Slot361MaasFreeSpinRouteProvider : IProvider<Slot361MaasFreeSpinResponse, Slot361MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;

        public Slot361MaasFreeSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider
        )
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public Slot361MaasSpinModel ConvertObject(Slot361MaasFreeSpinResponse obj)
        {
            var spinMaasModel = new Slot361MaasSpinModel();
            Map(obj, spinMaasModel);
            return spinMaasModel;
        }

        public void Map(Slot361MaasFreeSpinResponse source, Slot361MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField)
                .Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.Normal, ignoreCase: true);
            // Missing FreeSpins, AccumulatedWin or FreeSpinWon blocks map to 0 instead of
            // throwing.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            // Unlike the spin route, this mapping does not assign IsAnyFreeSpins, Bet or
            // AverageBet. The spin response provider reads IsAnyFreeSpins to set its IsBegin flag.
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            // Starting with an empty list keeps WinLines non-null when the response carries no
            // Combinations.
            target.WinLines = new List<Line>();
            
            target.Progressions = source.Progressions;
            
            target.MysteryFakeReels = source.MysteryReplacements;
            target.CoinToss = source.CoinToss;
            
            target.Anticipation = source.Anticipation;
            
            if (source.Combinations != null)
            {
                // ReelCount comes from the outer count of the transposed grid. It has to be set on
                // Combinations before the conversion, because that is the object the win-line
                // converter receives.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }


            // Without a UserBalance block, BalanceInCoins keeps the value the new model starts
            // with.
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;

            }

            if (source.SocialJackpot != null)
            {
                // Only the first social jackpot entry contributes its win.
                target.SocialJpWinAmount = source.SocialJackpot.SocialJackpots[0].JackpotWin;
            }
        }
    }
}
