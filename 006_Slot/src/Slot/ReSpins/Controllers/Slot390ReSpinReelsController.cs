using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Icons;
using Monosyne.Actions.Interval;
using Monosyne;
using TelmeRia.Core.BaseGame;
using Monosyne.Actions;
using Monosyne.Dev;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers
{
    public class Slot390ReSpinReelsController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot390SwitcherConfig _switcherConfig;
        private readonly Slot390IconsConfig _slotConfig;
        private readonly Slot390TopTapesReplacer _topTapesReplacer;

        public Slot390ReSpinReelsController(IMultiReelEngine multiReelEngine,
            Slot390SwitcherConfig switcherConfig, Slot390IconsConfig slotConfig, Slot390TopTapesReplacer topTapesReplacer)
        {
            _multiReelEngine = multiReelEngine;
            _switcherConfig = switcherConfig;
            _slotConfig = slotConfig;
            _topTapesReplacer = topTapesReplacer;
        }

        public void CleanReels()
        {
            // The engine indexes come from the switcher config for RespinMode, so only those
            // engines are cleared.
            foreach (int engineIndex in _switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinMode))
            {
                ReelEngine reelEngine = _multiReelEngine.ReelEngines[engineIndex];

                for (int reelIdx = 0; reelIdx < reelEngine.ReelConfig.ReelCount; reelIdx++)
                {
                    SetIconId(engineIndex, reelIdx, 0, _slotConfig.EmptyIconId);
                }
                
                _topTapesReplacer.ReplaceTopTapes(reelEngine);
            }
        }

        /// <summary>
        /// Looks the engine up again by index and forces the icon id at that reel and line.
        /// </summary>
        private void SetIconId(int engineIndex, int reelIdx, int lineIdx, int iconId)
            => _multiReelEngine.ReelEngines[engineIndex]
                .ForceSetIconId(reelIdx, lineIdx, iconId);
    }
}
