/*
 * Converts a regular spin server response into the slot's spin model. Map copies the route, game
 * field, transposed reels, win lines and amounts, balance, bets and free-spin counters. It keeps
 * pick-bonus and milestone data only when the response contains them.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot384.Providers.Spin
{
    public class Slot384MaasSpinRouteProvider : IProvider<TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin.Slot384MaasSpinResponse, TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;

        public Slot384MaasSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel ConvertObject(TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin.Slot384MaasSpinResponse obj)
        {
            var result = new TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel();
            Map(obj, result);

            return result;
        }

        public void Map(TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin.Slot384MaasSpinResponse source, TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            target.GameField = source.GameField;

            // The transposed reels supply the reel count that is handed to the line converter.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            // ReelCount is set only when combinations exist; the converter is called either way
            // and receives null otherwise.
            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = target.ViewReels.Count;
            }

            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations!);

            // WinInfo, WinType and UserBalance are dereferenced directly, so the response must
            // contain all three.
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, 
                ignoreCase: true);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;

            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // Free spins count as active only if the section exists and the total is above 0; a
            // total of 0 gives false.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            // -1 marks that no explicit mode was given, so Slot384FreeSpinModeProvider falls back
            // to conditions and reel size.
            target.FreeSpinMode = -1; // default value 

            // When these sections are absent, the properties keep whatever values the model
            // already had.
            if (source.PickBonusData != null)
            {
                target.PickBonusData = source.PickBonusData;
            }

            if (source.MilestonesUpdate != null)
            {
                target.Milestones = source.MilestonesUpdate;
            }
        }
    }
}
