/*
 * Clears a single re-spins position on the double re-spins layout, where reels are numbered across
 * two side-by-side grids. The global reel index decides which grid (left or right switcher id) and
 * the local reel within it. The line picks which of that grid's re-spins reel engines to use, and
 * the base class sets the empty icon on the whole reel of that engine.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot409.Configs;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter
{
    internal class Slot409DoubleRsIconsSetter: Slot409RsIconSetterBase
    {
        private readonly Slot409ParamsConfig _paramsConfig;

        private readonly Slot409SwitcherConfig _switcherConfig;

        private readonly DefaultModeEngineAggregationProvider _modeEngineAggregationProvider;

        public Slot409DoubleRsIconsSetter(
            int emptyIconId,
            Slot409ParamsConfig paramsConfig,
            Slot409SwitcherConfig switcherConfig,
            Slot409IconsConfig iconsConfig,
            IMultiReelEngine multiReelEngine,
            DefaultModeEngineAggregationProvider modeEngineAggregationProvider,
            ISlotModeEnginesProvider modeEnginesProvider) : base(
            emptyIconId,
            iconsConfig, 
            multiReelEngine, 
            modeEnginesProvider)
        {
            _paramsConfig = paramsConfig;
            _switcherConfig = switcherConfig;
            _modeEngineAggregationProvider = modeEngineAggregationProvider;
        }
        
        public override void SetEmptyIconByPosition(IconIndex iconIndex)
        {
            // Reels below ParamsConfig.ReelCount belong to the left grid, the rest to the right;
            // with ReelCount 5, reel 7 goes right and becomes local reel 7 - 5 = 2.
            var modeSwitcherId = iconIndex.Reel < _paramsConfig.ReelCount
                ? _switcherConfig.DoubleReSpinsSlotLeftId
                : _switcherConfig.DoubleReSpinsSlotRightId;
                
            var reel = iconIndex.Reel < _paramsConfig.ReelCount
                ? iconIndex.Reel
                : iconIndex.Reel - _paramsConfig.ReelCount;

            // Each line has its own reel engine in the grid's list, so the line index selects the
            // engine, not a row inside it.
            var reelEngine = _modeEngineAggregationProvider
                .RsReelEngines(modeSwitcherId)[iconIndex.Line];

            SetIconForEngine(reelEngine, reel, EmptyIconId);
        }
    }
}
