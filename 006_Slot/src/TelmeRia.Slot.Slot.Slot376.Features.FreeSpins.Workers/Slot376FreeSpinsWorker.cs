/*
 * Runs the free-spin icon sequence for one spin response, leaving early if the previous response
 * had zero total free spins or there are no mystery replacements. It sets the win-box base, sticks
 * the cash and jackpot icons, and then walks the replacements with off-booster-zone icons first.
 * For each one it builds scatter data and hands it to the processor registered for that data's
 * colour. The booster zone is animated at most once, before the first booster-zone icon, and only
 * when the mode has custom progression. Last, it resets the counter multiplier, removes the sticky
 * icons and replaces the reel icons.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Processors;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.WinBox;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Jackpots;
using TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Workers
{
    public class Slot376FreeSpinsWorker : IWorker
    {
        private readonly IResponseProvider<Slot376MaasSpinModel> _responseProvider;
        private readonly Slot376StickyIconAggregator _aggregator;
        private readonly ISlot376ScatDataProvider _scatDataProvider;
        private readonly IDictionary<string, ISlot376FreeSpinIconProcessor> _iconProcessors;
        private readonly ISlot376BoosterZoneController _boosterZoneController;
        private readonly ISlot376ScatterIconReplacer _scatterIconReplacer;
        private readonly Slot376CounterMultiplierController _counterMultiplierController;
        private readonly Slot376WinBoxUpdateController _winBoxUpdateController;

        private ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;

        public Slot376FreeSpinsWorker(IResponseProvider<Slot376MaasSpinModel> responseProvider,
            IList<ISlot376FreeSpinIconProcessor> iconProcessors,
            Slot376StickyIconAggregator aggregator,
            ISlot376ScatDataProvider scatDataProvider,
            ISlot376BoosterZoneController boosterZoneController,
            ISlot376ScatterIconReplacer scatterIconReplacer,
            Slot376CounterMultiplierController counterMultiplierController,
            Slot376WinBoxUpdateController winBoxUpdateController, 
            ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider)
        {
            _responseProvider = responseProvider;
            _aggregator = aggregator;
            _scatDataProvider = scatDataProvider;
            _boosterZoneController = boosterZoneController;
            _scatterIconReplacer = scatterIconReplacer;
            _counterMultiplierController = counterMultiplierController;
            _winBoxUpdateController = winBoxUpdateController;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            // Processors are keyed by Color. ToDictionary throws if two processors report the same
            // colour.
            _iconProcessors = iconProcessors.ToDictionary(x => x.Color);
        }

        public async Task DoWorkAsync(CancellationToken token)
        {        
            // When there is no previous response, null compared with 0 is false, so work goes on.
            if (_responseProvider.Previous?.TotalFreeSpinCount == 0)
                return;

            // If this response awards new free spins, the previous mode is used; otherwise the
            // current mode is used.
            var mode = _responseProvider.Current.NewFreeSpinCount == 0
                ? _freeSpinsInfoProvider.GetCurrentMode()
                : _freeSpinsInfoProvider.GetPreviousMode();

            // Ordering by a bool puts false first, so off-zone icons come before booster-zone
            // ones, then by X, then by Y. For example, off-zone (1,2) is processed before on-zone
            // (0,0).
            var mysteryIconReplacements = _responseProvider.Current.MysteryIconReplacements?.MysteryIconReplacements.OrderBy(x => _boosterZoneController.IsOnBoosterZone(x.ToIconId, x.Position)).ThenBy(x => x.Position.X).ThenBy(x => x.Position.Y).ToList();

            if (mysteryIconReplacements == null)
                return;

            // The base excludes this spin's win. For example, 500 accumulated minus a 120 win
            // gives 380.
            _winBoxUpdateController.SetCurrentAmount(_responseProvider.Current.FreeSpinAccumulatedWin - _responseProvider.Current.WinAmount);

            // The sticky processor is looked up with an empty key.
            var stickyIconsProcessor = _aggregator.GetProcessor("");
            await stickyIconsProcessor.ProcessStickyIconsAsync(token);

            // The stuck controls are sorted by X, then Y, and the same list is passed to every
            // icon processor.
            var stickyIcons = stickyIconsProcessor
                .GetStickyIcons()
                .OrderBy(point => point.CurrentPosition.X)
                .ThenBy(point => point.CurrentPosition.Y)
                .ToList();

            var isFirstIconOnBoosterZone = true;

            foreach (var scat in mysteryIconReplacements)
            {
                Slot376ScatterDataModel scatData;

                if (_boosterZoneController.IsOnBoosterZone(scat.ToIconId, scat.Position))
                {
                    // The red jackpot is matched by exact position. It is null when no entry
                    // matches or either list is null.
                    var redJackpot = _responseProvider.Current.RedFreeSpinJackpots?.Jackpots?
                       .FirstOrDefault(jp => jp.Position.X == scat.Position.X &&
                                             jp.Position.Y == scat.Position.Y);

                    scatData = _scatDataProvider.GetScatData(scat.ToIconId, scat.Position, redJackpot);
                }
                else
                {
                    scatData = _scatDataProvider.GetScatData(scat.ToIconId, scat.Position, null);
                }

                // The non-short-circuiting & evaluates both operands. The flag limits the booster
                // branch to the first booster-zone icon reached.
                if (_boosterZoneController.IsOnBoosterZone(scat.ToIconId, scat.Position) & isFirstIconOnBoosterZone)
                {
                    if (mode.HasCustomProgression)
                    {
                        // The animation receives EngineMode minus one, for example 2 for
                        // EngineMode 3.
                        await _boosterZoneController.AnimateBoosterZone(mode.EngineMode - 1);
                    }
                    
                    isFirstIconOnBoosterZone = false;
                }

                try
                {
                    // An unregistered colour throws KeyNotFoundException, which is logged below,
                    // and the loop moves on to the next icon.
                    await _iconProcessors[scatData.Color].ProcessIconAsync(scatData, stickyIcons, token);
                }
                catch (System.Exception e) when (e is not System.OperationCanceledException)
                {
                    Monosyne.Dev.Log.Error(e.Message);
                }
            }

            // The reset and cleanup run only after every replacement has been processed.
            _counterMultiplierController.ResetCounterMultiplier();

            stickyIconsProcessor.Cleanup();
            _scatterIconReplacer.ReplaceIcons();
        }
    }
}
