/*
 * Handles retrigger icons during double re-spins. It finds retrigger icon positions in the current
 * response's view reels and splits them into left and right grids by reel index against ReelCount.
 * Each icon plays a disappear animation and then has its drawable index swapped through a config
 * mapping. After a fixed delay, each grid that had a retrigger gets its counter text updated and
 * its win animation played. Nothing is returned and no state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.DoubleRs
{
    internal class Slot409DoubleRsRetriggerController
    {
        /// <summary>
        /// The delay passed to GameTimer.Wait between starting the disappear animations and
        /// updating the counters.
        /// </summary>
        private const int AnimationDelay = 600;

        private readonly Slot409DoubleRsCounterProvider _rsCounterProvider;
        private readonly Slot409ReSpinsCounterAggregationController _reSpinsCounterAggregationController;
        private readonly Slot409ParamsConfig _paramsConfig;
        private readonly IResponseProvider<Slot409MaasSpinModel> _responseProvider;
        private readonly ISlotModeEnginesProvider _doubleRsLeftReelEnginesProvider;
        private readonly ISlotModeEnginesProvider _doubleRsRightReelEnginesProvider;
        private readonly Slot409IconsConfig _iconsConfig;

        public Slot409DoubleRsRetriggerController(Slot409DoubleRsCounterProvider rsCounterProvider,
            Slot409ReSpinsCounterAggregationController reSpinsCounterAggregationController,
            Slot409ParamsConfig paramsConfig,
            IResponseProvider<Slot409MaasSpinModel> responseProvider,
            ISlotModeEnginesProvider doubleRsLeftReelEnginesProvider,
            ISlotModeEnginesProvider doubleRsRightReelEnginesProvider,
            Slot409IconsConfig iconsConfig)
        {
            _rsCounterProvider = rsCounterProvider;
            _reSpinsCounterAggregationController = reSpinsCounterAggregationController;
            _paramsConfig = paramsConfig;
            _responseProvider = responseProvider;
            _doubleRsLeftReelEnginesProvider = doubleRsLeftReelEnginesProvider;
            _doubleRsRightReelEnginesProvider = doubleRsRightReelEnginesProvider;
            _iconsConfig = iconsConfig;
        }

        public async Task RetriggerProcessAsync(CancellationToken token)
        {
            var icons = _responseProvider.Current.ViewReels.Find(_iconsConfig.RsRetriggerIndexes);

            // No retrigger icons means no animation and no counter change.
            if (icons.IsNullOrEmpty())
                return;

            // With ReelCount 5, an icon on reel 7 goes to the right grid and becomes reel 2 after
            // the adjustment below.
            List<IconIndex> leftGridIcons = icons.Where(i => i.Reel < _paramsConfig.ReelCount).ToList();
            List<IconIndex> rightGridIcons = icons.Where(i => i.Reel >= _paramsConfig.ReelCount).ToList();

            // reel indexes of the right grid icons are relative to the right grid
            foreach (var icon in rightGridIcons)
            {
                // This changes the IconIndex objects returned by Find in place.
                icon.Reel -= _paramsConfig.ReelCount;
            }

            RetriggerProcess(leftGridIcons, _doubleRsLeftReelEnginesProvider);
            RetriggerProcess(rightGridIcons, _doubleRsRightReelEnginesProvider);

            // The disappear animations are not awaited; this fixed wait spaces them from the
            // counter update.
            await GameTimer.Wait(AnimationDelay, token: token);

            if (!leftGridIcons.IsNullOrEmpty())
            {
                // The counter value is read from the provider at this moment and is not computed
                // here.
                _reSpinsCounterAggregationController.SetText("GRID_0", _rsCounterProvider.GetCounterByTag("GRID_0").ReSpinCount);
                _reSpinsCounterAggregationController.Win("GRID_0");
            }

            if (!rightGridIcons.IsNullOrEmpty())
            {
                _reSpinsCounterAggregationController.SetText("GRID_1", _rsCounterProvider.GetCounterByTag("GRID_1").ReSpinCount);
                _reSpinsCounterAggregationController.Win("GRID_1");
            }
        }

        private void RetriggerProcess(IList<IconIndex> icons, ISlotModeEnginesProvider enginesProvider)
        {
            if (icons.IsNullOrEmpty())
                return;

            foreach (var iconIndex in icons)
            {
                // Line selects the row's reel engine within this grid's provider, and Reel selects
                // the stopped entity on that engine.
                var engine = enginesProvider.ReelEngines[iconIndex.Line];
                var entity = engine.GetStopedEntity(iconIndex.Reel);
                var indexComponent = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
                
                // The TryGetValue result is ignored, so a drawable index missing from the mapping
                // gives iconToRetrigger 0.
                _iconsConfig.RetriggerIconsMapping.TryGetValue(iconIndex.DrawableIndex, out int iconToRetrigger);
                
                // The new drawable index is applied in the animation callback, once the disappear
                // animation finishes.
                engine.StartAnimation(entity, "disappear", () => { entity.Set(indexComponent, iconToRetrigger); });
            }
        }
    }
}
