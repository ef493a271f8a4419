/*
 * Turns a base-game spin server response into Slot336MaasSpinModel. ConvertObject creates a model
 * and Map fills it from the response and the injected providers. Unlike the free-spin and re-spin
 * routes, it calls the win lines provider unconditionally, copies Bet and AverageBet, and derives
 * an IsAnyFreeSpins flag. The reels are converted first, because their count is written into the
 * combinations before the win lines are built. The re-spin mode id is resolved before the counters
 * that take it as input.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot336.Providers.Spin
{
    public class Slot336MaasSpinRouteProvider : IProvider<Slot336MaasSpinResponse, Slot336MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly ISlot336ReSpinCounterProvider _reSpinCounterProvider;

        public Slot336MaasSpinRouteProvider(
            ViewReelsProvider      reelsProvider,
            WinLinesProvider       winLinesProvider,
            ProgressUpdateProvider progressUpdateProvider,
            ISlot336MaasReSpinProvider reSpinProvider,
            ISlot336ReSpinCounterProvider reSpinCounterProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _reSpinProvider = reSpinProvider;
            _reSpinCounterProvider = reSpinCounterProvider;
        }

        /// <summary>
        /// Creates a fresh model and fills it through Map.
        /// </summary>
        public Slot336MaasSpinModel ConvertObject(Slot336MaasSpinResponse obj)
        {
            var result = new Slot336MaasSpinModel();
            Map(obj, result);
            return result;
        }

        public void Map(Slot336MaasSpinResponse source, Slot336MaasSpinModel target)
        {
            // Route, GameField, WinInfo, WinType and UserBalance are dereferenced without checks,
            // so the response must contain them.
            target.NextRoute = source.Route.Next;
            // Converted first because its Count becomes the combinations' reel count just below.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            
            // The reel count is set only when combinations exist, yet the win lines provider is
            // called either way, so it receives null when the section is missing.
            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = target.ViewReels.Count;
            }
            
            target.WinLines        = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount       = source.WinInfo.WinAmount;
            target.WinType         = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            target.BalanceInCoins  = source.UserBalance.BalanceInCoins;
            target.CurrentFreeSpinCount        = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount  ?? 0;
            // True only when the free spins section exists and its total is above zero. For
            // example, a present section with a total of 0 gives false.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount             = source.FreeSpinWon?.Amount ?? 0;
            // Only this base-spin route copies Bet and AverageBet into the model.
            target.AverageBet      = source.AverageBet;
            target.Bet      = source.Bet;
            // Jackpots are never filled from a base spin, so they always stay the empty list.
            target.Jackpots = new ();

            if (source.Progressions != null)
            {
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
            }
            
            if (source.ReSpin != null)
            {
                // The mode id is -1 when no configured re-spin mode matches, and that value is
                // passed on to the counter conversion.
                target.ReSpinModeId = _reSpinProvider.GetReSpinModeId(source.ReSpin.ReSpinModes);

                if (source.ReSpin.ReSpinCounters != null)
                {
                    target.ReSpinCounters =
                        _reSpinCounterProvider.Convert(source.ReSpin.ReSpinCounters, target.ReSpinModeId);
                }    
            }
            
            // 0 when the response has no replacement section.
            target.MysteryFakeReelsIconIdReplacement = source.ReplaceIconsByPositions?.IconId ?? 0;
        }
    }
}
