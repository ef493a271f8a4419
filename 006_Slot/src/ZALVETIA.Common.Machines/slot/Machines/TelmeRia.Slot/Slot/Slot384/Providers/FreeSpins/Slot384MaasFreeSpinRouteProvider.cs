/*
 * Converts a free-spin server response into the slot's spin model. ConvertObject creates a fresh
 * model, and Map copies the route, transposed reels, win data, free-spin counters and balance into
 * it, setting absent free-spin sections to 0.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins
{
    public class Slot384MaasFreeSpinRouteProvider : IProvider<TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins.Slot384MaasFreeSpinResponse, TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot384FreeSpinModeProvider _freeSpinModeProvider;
        
        public Slot384MaasFreeSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider, ISlot384FreeSpinModeProvider freeSpinModeProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _freeSpinModeProvider = freeSpinModeProvider;
        }

        public TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel ConvertObject(TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins.Slot384MaasFreeSpinResponse obj)
        {
            var result = new TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel();
            Map(obj, result);

            return result;
        }

        public void Map(TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins.Slot384MaasFreeSpinResponse source,
            TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            // Reels are transposed after conversion, and the transposed count is what ReelCount
            // later receives.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            target.WinAmount = source.WinInfo.WinAmount;
            // The win type is parsed case-insensitively, and an unrecognised value falls back to
            // ExtraWinType.None.
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None,
                ignoreCase: true);

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            // The list starts empty, so a response without combinations still leaves an empty list
            // rather than null.
            target.WinLines = new System.Collections.Generic.List<TelmeRia.Core.ReelNetAPI.Model.Line>();

            target.GameField = source.GameField;

            if (source.Combinations != null)
            {
                // The line converter needs the reel count of the transposed view, so it is set on
                // the source object before conversion.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            if (source.UserBalance != null)
            {
                // Balance is left untouched when the response omits it; on a fresh model from
                // ConvertObject, that means the type default.
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            // -1 makes Slot384FreeSpinModeProvider skip its explicit-mode branch and work out the
            // mode from conditions and reel size.
            target.FreeSpinMode = -1; // default value 
        }
    }
}
