/*
 * Maps a free spin response onto a Slot383 spin model. It fills reels, win amounts, free spin
 * counters, win lines, balance and scatter icons, and multiplies the repeat prize by the bet
 * multiplier. When the response carries an initialized wheel, it also converts the wheel and
 * stores a start-data object in shared storage under "BonusStartData" for whoever starts the
 * bonus. Optional response parts fall back to 0 or false, except the balance, which is left
 * untouched. ConvertObject and Map share the same mapping, so both paths fill fields the same way.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using Monosyne;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Providers.Spin;
using TelmeRia.Slot.Slot.Slot383.Services;


namespace TelmeRia.Slot.Slot.Slot383.Providers.FreeSpins
{
    public class Slot383MaasFreeSpinRouteProvider : IProvider<Slot383MaasFreeSpinResponse, Slot383MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly Slot383ScatterConvertor _scatterConvertor;
        private readonly Slot383ExternalBonusConvertor _externalBonusConvertor;
        private readonly ISlotSharedDataStorage _sharedDataStorage;

        public Slot383MaasFreeSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            Slot383ScatterConvertor scatterConvertor,
            Slot383ExternalBonusConvertor externalBonusConvertor,
            ISlotSharedDataStorage sharedDataStorage)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _scatterConvertor = scatterConvertor;
            _externalBonusConvertor = externalBonusConvertor;
            _sharedDataStorage = sharedDataStorage;
        }

        public Slot383MaasSpinModel ConvertObject(Slot383MaasFreeSpinResponse obj)
        {
            var convertedObj = new Slot383MaasSpinModel();
            Map(obj, convertedObj);
            return convertedObj;
        }

        public void Map(Slot383MaasFreeSpinResponse source, Slot383MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // Reels are converted and then transposed, and ViewReels.Count is read below as the
            // reel count, so this line must run before the win lines are built.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            // ExtraWinType.None is given to the parser as the fallback value.
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            // A missing FreeSpins block gives current and total counts of 0; missing accumulated
            // win or won free spins likewise give 0.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0L;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            // Starts as an empty list, so consumers get no lines rather than null when the
            // response has no combinations.
            target.WinLines = new List<Line>();
            if (source.Combinations != null)
            {
                // The reel count is written onto the response's own Combinations object before
                // conversion; with 5 transposed reels, ReelCount becomes 5.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            // Without a balance in the response, BalanceInCoins keeps the target's existing value,
            // which is the default for a model made by ConvertObject.
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            target.ScattersIcons = _scatterConvertor.ConvertObject(source.ScatterIcons);

            var multiplier = source.BetMultiplier.Multiplier;
            // Example: a repeat prize of 40 with multiplier 3 stores 120.
            target.AccumulatedCoinsRepeatPrize = source.AccumulatedCoinsRepeatPrize * multiplier;

            if (source.InitializedWheel != null)
            {
                target.Wheel = _externalBonusConvertor.Convert(source.InitializedWheel.Wheel);
                // RepeatedPrize takes the already multiplied value, while AccumulatedWinAmount
                // uses the raw accumulated win. A missing MaxBet counts as false.
                var bonusStartData = new Bonus383StartWheelModel
                {
                    WheelModel = target.Wheel,
                    CurrentSpinCount = source.InitializedWheel.Wheel.CurrentCounter,
                    TotalSpinCount = source.InitializedWheel.Wheel.TotalCounter,
                    BetMultiplier = source.BetMultiplier.Multiplier,
                    AccumulatedWinAmount = source.AccumulatedWin?.Value ?? 0,
                    RepeatedPrize = target.AccumulatedCoinsRepeatPrize,
                    IsMaxBet = source.MaxBet?.MaxBet ?? false,
                };

                // Written only when a wheel is initialized; on other responses nothing is stored
                // here.
                _sharedDataStorage.Set("BonusStartData", bonusStartData);
            }
        }
    }

    public class Slot383RepeatedPrizeModel
    {
        public string PositionTag { get; set; }
        public Point Position { get; set; }
    }
}
