/*
 * Maps a regular spin server response onto the spin model that the free-spin mapper also fills. It
 * converts route, reels, progression by bet, progress, win lines, win amount, win type, balance,
 * bet, rising wilds, free-spin counts and mode, and total wild count. It reads the reels as sent,
 * with no recolouring, and sets no accumulated free-spin win. Rising wilds are converted only when
 * the trigger status is not NOT_TRIGGERED.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Services;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot332.Providers
{
    public class Slot332MaasSpinRouteProvider
        : IProvider<Slot332MaasSpinResponse, Slot332MaasSpinModel>
    {
        private readonly Slot332RisingWildConvertor _risingWildConvertor;
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly ProgressByBetProvider _progressByBetProvider;

        public Slot332MaasSpinRouteProvider(
            Slot332RisingWildConvertor risingWildConvertor,
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ProgressUpdateProvider progressUpdateProvider,
            ProgressByBetProvider progressByBetProvider
        )
        {
            _risingWildConvertor = risingWildConvertor;
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _progressByBetProvider = progressByBetProvider;
        }

        public Slot332MaasSpinModel ConvertObject(Slot332MaasSpinResponse obj)
        {
            var target = new Slot332MaasSpinModel();
            Map(obj, target);

            return target;
        }

        public void Map(Slot332MaasSpinResponse source, Slot332MaasSpinModel target)
        {
            //Route
            target.NextRoute = source.Route.Next;

            //Reels
            target.ViewReels = _reelsProvider
                .ConvertObject(source.GameField)
                .Transpose();
            
            // Only the reel count is guarded here. It takes the transposed reel count, so it must
            // follow the ViewReels assignment.
            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = target.ViewReels.Count;
            }

            // Progression by bet
            target.ProgressByBetModel = _progressByBetProvider.ConvertObject(source.ProgressionsByBet);
            
            // Progress
            target.Progress = _progressUpdateProvider.ConvertObject(source.Progressions);
            
            // Win lines
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            
            // Win amount
            target.WinAmount = source.WinInfo.WinAmount;
            
            // Win type
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
            
            //User balance
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;

            // Bet is kept here and later wrapped in a Bet object by SpinResponseProvider. The
            // free-spin mapper never sets it.
            target.Bet = source.Bet;

            // Same rule as the free-spin mapper: anything but the exact text NOT_TRIGGERED, null
            // included, reads WildFeatureModifications and WildCount.
            if(source.WildFeatureTrigger.TriggerStatus != "NOT_TRIGGERED")
            {
                target.RisingWildModel = _risingWildConvertor.Convert(source.WildFeatureModifications);
                target.RisingWildCount = source.WildCount.Count;
            }
            else
            {
                // Gives an empty model so later code can read RisingWildModel without a null
                // check.
                target.RisingWildModel = new Model.RisingWild.Slot332RisingWildsModel();
            }

            // Absent free-spin data leaves both counts at zero.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // A missing free-spin mode becomes -1, the value the free-spin mapper also uses for no
            // mode.
            target.FreeSpinModeId = source.FreeSpinMode?.Id ?? -1;
            // A missing total wild count becomes zero.
            target.TotalWildCount = source.TotalWildCount?.Count ?? 0;
        }
    }
}
