/*
 * Converts the server's spin response into the game's spin model, combining several injected
 * converters for view reels, win lines, mystery icon replacements, scatter icons and the wheel
 * bonus. When the response starts a wheel, it also stores a Bonus383StartWheelModel in shared data
 * storage under "BonusStartData". That is the same key the start-game route provider writes.
 * ConvertObject creates a new model and delegates to Map.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Providers.MysteryIcon;
using TelmeRia.Slot.Slot.Slot383.Services;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot383.Providers.Spin
{
    public class Slot383MaasSpinRouteProvider : IProvider<Slot383MaasSpinResponse, Slot383MaasSpinModel>
    {
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly Slot383ExternalBonusConvertor _externalBonusConvertor;
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot383MysteryIconProvider _mysteryIconsProvider;
        private readonly Slot383ScatterConvertor _scatterConvertor;

        public Slot383MaasSpinRouteProvider(
            ISlotSharedDataStorage sharedDataStorage,
            Slot383ExternalBonusConvertor externalBonusConvertor,
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            Slot383ScatterConvertor scatterConvertor,
            ISlot383MysteryIconProvider mysteryIconsProvider
        )
        {
            _sharedDataStorage = sharedDataStorage;
            _externalBonusConvertor = externalBonusConvertor;
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _mysteryIconsProvider = mysteryIconsProvider;
            _scatterConvertor = scatterConvertor;
        }

        public Slot383MaasSpinModel ConvertObject(Slot383MaasSpinResponse obj)
        {
            var model = new Slot383MaasSpinModel();
            
            Map(obj, model);
            
            return model;
        }

        public void Map(Slot383MaasSpinResponse source, Slot383MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The converted reels are transposed before they are stored, and their count is the
            // value ReelCount is set to below.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            if (source.Combinations != null)
            {
                // ReelCount is written onto the source combinations before win lines are converted
                // from them, so that conversion receives the count of the transposed reels. Null
                // combinations are passed on unchanged.
                source.Combinations.ReelCount = target.ViewReels.Count;
            }

            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum<ExtraWinType>();
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            // Missing free-spin data gives zero counts, and IsAnyFreeSpins is then false; free
            // spins with a total of 0 also count as none.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.MysteryIconReplacements = _mysteryIconsProvider.Convert(source.MysteryIcon);
            target.ScattersIcons = _scatterConvertor.ConvertObject(source.ScatterIcons);

            // Only a newly initialized wheel produces a Wheel and bonus start data; otherwise
            // Wheel is left as it was on the target.
            if (source.InitializedWheel != null)
            {
                target.Wheel = _externalBonusConvertor.Convert(source.InitializedWheel.Wheel);
                var bonusStartModel = new Bonus383StartWheelModel
                {
                    WheelModel = target.Wheel,
                    CurrentSpinCount = source.InitializedWheel.Wheel.CurrentCounter,
                    TotalSpinCount = source.InitializedWheel.Wheel.TotalCounter,
                    BetMultiplier = source.BetMultiplier.Multiplier,
                    IsMaxBet = source.MaxBet?.MaxBet ?? false,
                };

                // Unlike the start-game version, this model carries no accumulated win or repeated
                // prize.
                _sharedDataStorage.Set("BonusStartData", bonusStartModel);
            }
        }
    }
}
