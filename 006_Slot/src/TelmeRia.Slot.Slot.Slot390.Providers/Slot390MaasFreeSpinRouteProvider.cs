/*
 * Turns a free-spin server response into the Slot390 spin model that the rest of the game reads.
 * ConvertObject makes a new model and fills it through Map. Map copies the next route, the
 * transposed reels, win data, free-spin counters, balance and win lines, then hands the built
 * reels to the mystery-icon replacer. Route, GameField, WinInfo and WinType are read without null
 * checks, while the other response blocks may be absent.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne.Ext;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot390.Mystery;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public class Slot390MaasFreeSpinRouteProvider : IProvider<Slot390MaasFreeSpinResponse, Slot390MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlotMysteryIconProvider _slotMysteryIconProvider;
        private readonly ISlot390MysteryIconReplacer _mysteryRevert;

        public Slot390MaasFreeSpinRouteProvider(WinLinesProvider winLinesProvider, ViewReelsProvider reelsProvider, ISlotMysteryIconProvider slotMysteryIconProvider, ISlot390MysteryIconReplacer mysteryRevert)
        {
            _winLinesProvider = winLinesProvider;
            _reelsProvider = reelsProvider;
            _slotMysteryIconProvider = slotMysteryIconProvider;
            _mysteryRevert = mysteryRevert;
        }
        public Slot390MaasSpinModel ConvertObject(Slot390MaasFreeSpinResponse obj)
        {
            var target = new Slot390MaasSpinModel();

            Map(obj, target);

            return target;
        }


        public void Map(Slot390MaasFreeSpinResponse source, Slot390MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            // The count of this transposed collection is reused below as the reel count for win
            // lines, so its shape must match what the win-line conversion expects.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            target.WinAmount = source.WinInfo.WinAmount;

            // ExtraWinType.None is passed as the fallback value for ParseValuedEnum.
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            
            // A missing FreeSpins block gives 0 for both the current and the total count.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;

            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;

            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;

            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            // Starting with an empty list keeps WinLines non-null when the response carries no
            // combinations.
            target.WinLines = new List<Line>();
            if (source.Combinations != null)
            {
                // This writes onto the response object itself before conversion, so Map changes
                // the source DTO.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            if (source.MysteryIcon != null)
            {
                target.MysteryIconReplacements = _slotMysteryIconProvider.Convert(source.MysteryIcon);
                // This must run after ViewReels is assigned, because it is given those reels
                // together with the replacements just converted.
                _mysteryRevert.RevertMysteryIcon(target.ViewReels, target.MysteryIconReplacements.IconReplacements);
            }

        }

    }
}
