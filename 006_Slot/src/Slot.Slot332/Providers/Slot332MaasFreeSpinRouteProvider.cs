/*
 * Maps a free-spin server response onto the shared spin model. It reads route, balance, free-spin
 * mode, reels, win amount and type, free-spin counts, win lines, accumulated win, progression by
 * bet, rising wilds and total wild count. Several optional parts fall back to defaults when
 * absent. A missing free-spin mode becomes -1, and the reels are then left as received. Otherwise
 * the reels are recoloured for that mode. Unlike the regular spin mapper, it sets no Bet or
 * Progress.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Services;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot332.Providers
{
    public class Slot332MaasFreeSpinRouteProvider : 
        IProvider<Slot332MaasFreeSpinResponse, Slot332MaasSpinModel>
    {
        private readonly Slot332RisingWildConvertor _risingWildConvertor;
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly Slot332FsViewReelsConvertor _viewReelsConvertor;
        private readonly ProgressByBetProvider _progressByBetProvider;

        public Slot332MaasFreeSpinRouteProvider(
            Slot332RisingWildConvertor risingWildConvertor,
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            Slot332FsViewReelsConvertor viewReelsConvertor,
            ProgressByBetProvider progressByBetProvider
        )
        {
            _risingWildConvertor = risingWildConvertor;
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _viewReelsConvertor = viewReelsConvertor;
            _progressByBetProvider = progressByBetProvider;
        }

        public Slot332MaasSpinModel ConvertObject(Slot332MaasFreeSpinResponse obj)
        {
            var target = new Slot332MaasSpinModel();
            Map(obj, target);
            
            return target;
        }

        public void Map(Slot332MaasFreeSpinResponse source, Slot332MaasSpinModel target)
        {
            //Route
            target.NextRoute = source.Route.Next;
            
            //User balance
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            
            //Modes
            target.FreeSpinModeId = source.FreeSpinMode?.Id ?? -1;
            
            //Reels
            var viewReels = _reelsProvider
                .ConvertObject(source.GameField)
                .Transpose();

            // Relies on FreeSpinModeId being assigned above. Example: mode 2 routes the reels
            // through the convertor, which turns multicolour wilds gold. Mode -1 skips the
            // convertor, which would have mapped each wild to itself anyway.
            target.ViewReels = target.FreeSpinModeId == -1 
                ? viewReels
                : _viewReelsConvertor.Convert(target.FreeSpinModeId, viewReels);
            
            //Win amount
            target.WinAmount = source.WinInfo.WinAmount;
            
            //Win type
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);

            // Missing free-spin data leaves both counts at zero. SpinResponseProvider then reports
            // no scatter and no free-spin start.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;

            // Starts with an empty list so WinLines is never null when the response has no
            // combinations.
            target.WinLines = new System.Collections.Generic.List<Line>();
            if (source.Combinations != null)
            {
                // The reel count is written onto the response object before conversion, so
                // ViewReels must already be set.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            //AccumulatedWin
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;

            // Progression by bet
            target.ProgressByBetModel = _progressByBetProvider.ConvertObject(source.ProgressionsByBet ?? new Shared.Maas.Api.Dto.Progression.ProgressionByBet());

            // Any status other than the exact text NOT_TRIGGERED, null included, counts as
            // triggered. WildFeatureModifications and WildCount are then read directly.
            if (source.WildFeatureTrigger.TriggerStatus != "NOT_TRIGGERED")
            {
                target.RisingWildModel = _risingWildConvertor.Convert(source.WildFeatureModifications);
                target.RisingWildCount = source.WildCount.Count;
            }
            else
            {
                // An empty model keeps RisingWildModel non-null. RisingWildCount keeps its default
                // in this branch.
                target.RisingWildModel = new Model.RisingWild.Slot332RisingWildsModel();
            }

            // A missing total wild count becomes zero.
            target.TotalWildCount = source.TotalWildCount?.Count ?? 0;
        }
    }
}
