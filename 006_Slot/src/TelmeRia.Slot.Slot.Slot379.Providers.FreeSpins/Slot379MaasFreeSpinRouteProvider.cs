/*
 * Converts a free spin response DTO into the same spin model that the spin response provider turns
 * into a SpinResponse. The injected reels and win line providers build the grid and the win lines,
 * and most other fields are copied directly. Zero, false or an empty list is used when optional
 * parts of the response are null.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot379.Providers.FreeSpins
{
    public class Slot379MaasFreeSpinRouteProvider : IProvider<Slot379MaasFreeSpinResponse, Slot379MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        public Slot379MaasFreeSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public Slot379MaasSpinModel ConvertObject(Slot379MaasFreeSpinResponse obj)
        {
            var res = new Slot379MaasSpinModel();
            Map(obj, res);
            return res;
        }

        public void Map(Slot379MaasFreeSpinResponse source, Slot379MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            // Route, GameField, WinInfo and WinType are dereferenced without checks, so they must
            // be present. The converted grid goes through Transpose, and its Count afterwards is
            // the value used as the reel count below.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            // Starts as an empty list, so the model never carries null win lines when the response
            // has no combinations.
            target.WinLines = new List<Line>();

            // Set count of reels, based on source reels, because it is not supplied by maas
            if (source.Combinations != null)
            {
                // Writes into the source DTO itself, so this mapping changes the caller's object.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            // Without a balance in the response, BalanceInCoins keeps whatever the new model holds
            // by default.
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            target.ShapeGuaranteed = source.ShapeGuaranteed?.shapeGuaranteedTriggered ?? false;
            target.ShapesPositions = source.ShapesPositions;
            target.ShapesRewards = source.ShapesRewards;
            target.ExtraSpinsOnPosition = source.ExtraSpinsOnPosition;
            target.SuperFreeSpinsInfo = source.SuperFreeSpinsInfo;
            target.Watermarks = source.Watermarks;
            target.SocialJackpot = source.SocialJackpot;
            target.Bet = source.Bet;
        }
    }
}
