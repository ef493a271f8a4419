using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin
{
    public class Slot354ReSpinReelStateController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot354SlotSwitcherConfig _switcherConfig;
        private readonly Slot354ParamsConfig _slotConfig;

        public Slot354ReSpinReelStateController(IMultiReelEngine multiReelEngine, 
            Slot354SlotSwitcherConfig switcherConfig,
            Slot354ParamsConfig slotConfig)
        {
            _multiReelEngine = multiReelEngine;
            _switcherConfig = switcherConfig;
            _slotConfig = slotConfig;
        }

        public void CleanReels()
        {
            // Looks up the engine indexes for the respin mode in the switcher config. Engines used
            // by other modes are left unchanged.
            var engines = _switcherConfig.GetModeEngineIndexes(_switcherConfig.ReSpinSlotMode);
            foreach (var engineIdx in engines)
            {
                var engine = _multiReelEngine.ReelEngines[engineIdx];
                for (int reelIdx = 0; reelIdx < engine.ReelConfig.ReelCount; reelIdx++)
                {
                    // Writes only line index 0 of each reel.
                    SetIconId(engineIdx, reelIdx, 0, _slotConfig.EmptyIconId);
                }
            }
        }

        private void SetIconId(int engineIndex, int reelIdx, int lineIdx, int iconId)
        {
            _multiReelEngine.ReelEngines[engineIndex].ForceSetIconId(reelIdx, lineIdx, iconId);
        }
    }
}
