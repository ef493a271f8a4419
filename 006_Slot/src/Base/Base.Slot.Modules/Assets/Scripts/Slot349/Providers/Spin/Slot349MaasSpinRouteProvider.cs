/*
 * Converts a base-game spin response into the Slot349 spin model. It transposes the reel grid,
 * builds win lines from the combinations, and copies win, balance, bet and free-spin/re-spin
 * state. IsAnyFreeSpins is derived here from the free-spin section and its total count. WinInfo,
 * WinType and UserBalance are read without null checks and must be present.
 */
#nullable enable
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot349.Providers.Spin {
    public class Slot349MaasSpinRouteProvider : IProvider<Slot349MaasSpinResponse, Slot349MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        
        public Slot349MaasSpinRouteProvider(ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }
        
        public Slot349MaasSpinModel ConvertObject(Slot349MaasSpinResponse obj)
        {
            var model = new Slot349MaasSpinModel();
            Map(obj, model);

            return model;
        }
        
        public void Map(Slot349MaasSpinResponse source, Slot349MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            if (source.Combinations != null)
            {
                // The reel count comes from the transposed grid, so ViewReels must be assigned
                // before this step.
                source.Combinations.ReelCount = target.ViewReels.Count;
            }
            // Unlike the free-spin and re-spin providers, the conversion runs whether or not
            // Combinations is present.
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);

            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum<ExtraWinType>(0);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // True only when the free-spin section exists and its total is positive. A total of 0
            // gives false; a total of 10 gives true.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.ReSpinMode = source.ReSpinMode;
            target.ReSpins = source.ReSpins;

            // Prize and progression data are copied only when present, leaving the target's value
            // otherwise.
            if (source.JackPotReSpinPrizes != null)
            {
                target.JackPotReSpinPrizes = source.JackPotReSpinPrizes;
            }  
            if (source.Progressions != null)
            {
                target.Progressions = source.Progressions;
            }
        }
    }
}
