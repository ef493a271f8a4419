/*
 * Clears the respin reels. It forces the configured empty respin icon into the first row of every
 * reel on each reel engine that the switcher config assigns to the respin mode.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot367.Configs;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins
{
    public class Slot367ReSpinReelStateController
    {
        private readonly IMultiReelEngine _multiReelEngine;

        private readonly Slot367SwitcherConfig _switcherConfig;
        private readonly Slot367IconsConfig _iconsConfig;
        public Slot367ReSpinReelStateController(
            IMultiReelEngine multiReelEngine,
            Slot367SwitcherConfig switcherConfig,
            Slot367IconsConfig iconsConfig)
        {
            _multiReelEngine = multiReelEngine;
            _switcherConfig = switcherConfig;
            _iconsConfig = iconsConfig;
        }

        public void CleanReels()
        {
            // The respin engine index is a mode index. GetModeEngineIndexes expands it to the
            // engine indexes used in that mode.
            var modeIndex = _switcherConfig.ReSpinsEngineIndex;
            var indexes = _switcherConfig.GetModeEngineIndexes(modeIndex);
            foreach (var mode in indexes)
            {
                var reelEngine = _multiReelEngine.ReelEngines[mode];
                for (var m = 0; m < reelEngine.ReelConfig.ReelCount; m++)
                {
                    // Only line index 0 is written, so any rows below the first keep the icons
                    // they already had.
                    SetIconId(mode, m, 0, _iconsConfig.RespinEmptyIconId);
                }
            }
        }

        private void SetIconId(int engineIndex, int reelIdx, int lineIdx, int iconId)
        {
            _multiReelEngine.ReelEngines[engineIndex].ForceSetIconId(reelIdx, lineIdx, iconId);
        }
    }
}
