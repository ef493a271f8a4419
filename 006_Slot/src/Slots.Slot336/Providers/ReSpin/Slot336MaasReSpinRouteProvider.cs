/*
 * Turns a re-spin server response into the shared Slot336MaasSpinModel, following the same pattern
 * as the free-spin route. It also maps data only re-spins use: scatter upgrades, jackpot rewards,
 * new sticky icon positions and social jackpots. Plain fields are copied first, with defaults for
 * missing optional sections. Each guarded section then overwrites a default or leaves the model's
 * own value when it is absent. The re-spin mode id is resolved before counter conversion, and the
 * reels before the win lines, because each later step takes its input from the earlier one.
 * NewFreeSpinCount and the mystery icon replacement are never set here.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot336.Providers.ReSpin
{
    public class Slot336MaasReSpinRouteProvider : IProvider<Slot336MaasReSpinResponse, Slot336MaasSpinModel>
    {
        private readonly ViewReelsProvider      _reelsProvider;
        private readonly WinLinesProvider       _winLinesProvider;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly ISlot336ScatterUpgradeProvider _scatterUpgradeProvider;
        private readonly ISlot336ReSpinCounterProvider _reSpinCounterProvider;
        private readonly ISlot336PositionsProvider _positionsProvider;

        public Slot336MaasReSpinRouteProvider(
            ViewReelsProvider      reelsProvider,
            WinLinesProvider       winLinesProvider,
            ISlot336MaasReSpinProvider reSpinProvider,
            ProgressUpdateProvider progressUpdateProvider,
            ISlot336ScatterUpgradeProvider scatterUpgradeProvider,
            ISlot336ReSpinCounterProvider reSpinCounterProvider,
            ISlot336PositionsProvider positionsProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _reSpinProvider = reSpinProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _scatterUpgradeProvider = scatterUpgradeProvider;
            _reSpinCounterProvider = reSpinCounterProvider;
            _positionsProvider = positionsProvider;
        }

        /// <summary>
        /// Creates a fresh model and fills it through Map.
        /// </summary>
        public Slot336MaasSpinModel ConvertObject(Slot336MaasReSpinResponse obj)
        {
            var result = new Slot336MaasSpinModel();
            Map(obj, result);
            return result;
        }

        public void Map(Slot336MaasReSpinResponse source, Slot336MaasSpinModel target)
        {
            // Route, UserBalance, GameField, WinInfo and WinType must be present, since they are
            // dereferenced without checks.
            target.NextRoute = source.Route.Next;
            target.BalanceInCoins  = source.UserBalance.BalanceInCoins;
            // The Count of this transposed grid is written into Combinations below, so this line
            // must come first.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount       = source.WinInfo.WinAmount;
            target.WinType         = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            target.CurrentFreeSpinCount        = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount  ?? 0;
            target.FreeSpinAccumulatedWin  = source.AccumulatedWin?.Value ?? 0;
            // WinLines and Jackpots start as empty lists, so consumers get empty rather than null
            // when no combinations or reward data arrive.
            target.WinLines        = new List<Line>();
            // Copied as is, and may be null. The plural SocialJackpots is mapped separately at the
            // end.
            target.SocialJackpot   = source.SocialJackpot;
            target.Jackpots = new ();
            
            if (source.ReSpin != null)
            {
                // The mode id is -1 when no configured mode matches the sorted, underscore-joined
                // mode names, and it feeds the counter conversion right after.
                target.ReSpinModeId = _reSpinProvider.GetReSpinModeId(source.ReSpin.ReSpinModes);

                if (source.ReSpin.ReSpinCounters != null)
                {
                    target.ReSpinCounters =
                        _reSpinCounterProvider.Convert(source.ReSpin.ReSpinCounters, target.ReSpinModeId);
                }
            }

            if (source.Combinations != null)
            {
                // Mutates the response DTO so the win lines provider can use the reel count of the
                // grid above.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }
                

            if (source.Progressions != null) 
            {
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
            }

            if (source.ScatUpgrade != null)
            {
                // Left unset when the response has no scatter upgrade section.
                target.ReSpinScattersUpdateModel = 
                    _scatterUpgradeProvider.Convert(source.ScatUpgrade);
            }

            // Replaces the empty default only when reward data is present and not empty. Otherwise
            // Jackpots stays the empty list set above.
            if (source.Jackpots is not null && !source.Jackpots.RewardData.IsNullOrEmpty())
            {
                // Assigns the response's own list rather than a copy.
                target.Jackpots = source.Jackpots.RewardData;
            }

            if (source.NewStickyIcons is not null)
            {
                // Sticky positions are converted only when the section exists. Otherwise
                // NewStickyIcons keeps whatever the new model holds.
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }

            // false when the origin section is missing.
            target.IsReSpinFromFreeSpin = source.ReSpinsOrigin?.ReSpinsTriggeredFromFreeSpins ?? false;
            // null when the response has no social jackpots section.
            target.SocialJackpots = source.SocialJackpots?.SocialJackpotInfos;
        }
    }
}
