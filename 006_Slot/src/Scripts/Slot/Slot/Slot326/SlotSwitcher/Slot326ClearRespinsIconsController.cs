/*
 * Resets the reels of the respin slot mode to an empty board. For each engine index the switcher
 * config lists for RespinSlotMode, it takes that engine from the multi-reel engine and
 * force-writes the configured empty icon id on every reel. Afterwards it tells the sticky icons
 * controller to unstick, so both the icons and the sticky state are cleared together.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot326.SlotSwitcher
{
    public class Slot326ClearRespinsIconsController : ISlot326ClearRespinsIconsController
    {
        private readonly IMultiReelEngine _reelEngine;
        private readonly ISlotSwitcherModesEngineConfig _config;
        private readonly ISlot326StickyIconsController _stickyIconsController;
        private readonly ISlot326BaseConfig _baseConfig;

        public Slot326ClearRespinsIconsController(IMultiReelEngine reelEngine, ISlotSwitcherModesEngineConfig config,
            ISlot326StickyIconsController stickyIconsController, ISlot326BaseConfig baseConfig)
        {
            _reelEngine = reelEngine;
            _config = config;
            _stickyIconsController = stickyIconsController;
            _baseConfig = baseConfig;
        }

        public void ClearTable()
        {
            // Config indexes are turned into engine instances through ReelEngines, so they must be
            // valid positions in that list.
            var respinDisplayEngines = _config.GetModeEngineIndexes(_config.RespinSlotMode)
                .Select(e => _reelEngine.ReelEngines[e])
                .ToList();

            foreach (var engine in respinDisplayEngines)
            {
                for (int reelId = 0; reelId < engine.ReelConfig.ReelCount; reelId++)
                {
                    // Only position 0 of each reel is written; for 3 reels this sets (0,0), (1,0)
                    // and (2,0).
                    engine.ForceSetIconId(reelId, 0, _baseConfig.EmptyIconId);
                }
            }

            // Unsticking runs after the icon writes, once every respin engine shows the empty
            // icon.
            _stickyIconsController.UnstickIcons();
        }
    }
}
