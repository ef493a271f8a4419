/*
 * Turns a free-spin server response into the shared Slot336MaasSpinModel. ConvertObject creates a
 * new model and delegates to Map, which copies plain fields and hands reels, win lines, progress
 * and re-spin data to the injected providers. Optional response sections fall back to 0, false or
 * empty lists. Order matters in two places: the re-spin mode id is resolved before the counters
 * that need it, and the reels are converted before the win lines, because the win lines take their
 * reel count from the converted reels.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot336.Providers.FreeSpin
{
    public class Slot336MaasFreeSpinRouteProvider : IProvider<Slot336MaasFreeSpinResponse, Slot336MaasSpinModel>
    {
        private readonly ViewReelsProvider      _reelsProvider;
        private readonly WinLinesProvider       _winLinesProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly ISlot336ReSpinCounterProvider _reSpinCounterProvider;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;

        public Slot336MaasFreeSpinRouteProvider(
            ViewReelsProvider      reelsProvider,
            WinLinesProvider       winLinesProvider,
            ProgressUpdateProvider progressUpdateProvider,
            ISlot336ReSpinCounterProvider reSpinCounterProvider,
            ISlot336MaasReSpinProvider reSpinProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _reSpinCounterProvider = reSpinCounterProvider;
            _reSpinProvider = reSpinProvider;
        }

        /// <summary>
        /// Returns a fresh model, while Map can also fill a model the caller already holds.
        /// </summary>
        public Slot336MaasSpinModel ConvertObject(Slot336MaasFreeSpinResponse obj)
        {
            var result = new Slot336MaasSpinModel();
            Map(obj, result);
            return result;
        }

        public void Map(Slot336MaasFreeSpinResponse source, Slot336MaasSpinModel target)
        {
            // Route, UserBalance, GameField, WinInfo and WinType are read without null checks, so
            // the response must carry them. Only the sections accessed with ?. or guarded below
            // may be missing.
            target.NextRoute = source.Route.Next;
            target.BalanceInCoins  = source.UserBalance.BalanceInCoins;
            // This must run before the combinations block, which copies the Count of this
            // transposed grid into the response.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount       = source.WinInfo.WinAmount;
            // ExtraWinType.None is passed to the parse as its fallback value.
            target.WinType         = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            target.CurrentFreeSpinCount        = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount  ?? 0;
            target.FreeSpinAccumulatedWin  = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount             = source.FreeSpinWon?.Amount ?? 0;
            target.Accumulations   = source.Accumulations;
            // These defaults leave WinLines and Jackpots as empty lists rather than null when
            // nothing fills them. Nothing later in this method fills Jackpots for free spins.
            target.WinLines        = new List<Line>();
            target.Jackpots = new ();
            
            if (source.ReSpin != null)
            {
                // The mode id can be -1 when no configured mode matches, and that -1 is then
                // passed on to the counter conversion.
                target.ReSpinModeId = _reSpinProvider.GetReSpinModeId(source.ReSpin.ReSpinModes);

                if (source.ReSpin.ReSpinCounters != null)
                {
                    target.ReSpinCounters =
                        _reSpinCounterProvider.Convert(source.ReSpin.ReSpinCounters, target.ReSpinModeId);
                }
            }

            if (source.Combinations != null)
            {
                // Writes into the source DTO so the win lines provider knows the reel count. For
                // example, a five-reel grid sets ReelCount to 5.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            if (source.Progressions != null) 
            {
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
            }
            
            // 0 when the response has no replacement section.
            target.MysteryFakeReelsIconIdReplacement = source.ReplaceIconsByPositions?.IconId ?? 0;
        
            // false when the response does not say where the re-spins came from.
            target.IsReSpinFromFreeSpin = source.ReSpinsOrigin?.ReSpinsTriggeredFromFreeSpins ?? false;
        }
    }
}
