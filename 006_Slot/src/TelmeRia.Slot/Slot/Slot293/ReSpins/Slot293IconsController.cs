/*
 * Writes icon ids directly into the reel engines. ResetRespinIcons puts the empty icon id (0 by
 * default) into row 0 of every reel on each engine mapped to the re-spin slot mode.
 * RandomizeRegularIcons fills engine 0 with random icons drawn from bounds 3 and 11.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293IconsController
    {
        private const int MinRegularIcon = 3;
        private const int MaxRegularIcon = 11;
        private readonly int _emptyIconId;
        private readonly ISlotSwitcherModesEngineConfig _config;
        private readonly IMultiReelEngine _engines;

        public Slot293IconsController(
            IMultiReelEngine engines,
            ISlotSwitcherModesEngineConfig config,
            int emptyIconId = 0)
        {
            _config = config;
            _engines = engines;
            _emptyIconId = emptyIconId;
        }

        public void ResetRespinIcons()
        {
            // Engine indexes come from the mode config, so only engines mapped to RespinSlotMode
            // are touched.
            var engines = _config.GetModeEngineIndexes(_config.RespinSlotMode)
                .Select(e => _engines.ReelEngines[e])
                .ToList();

            foreach (var engine in engines)
            {
                // Only row 0 is written; the other rows keep their icons.
                for (var i = 0; i < engine.ReelConfig.ReelCount; i++)
                    engine.SetIconId(i, 0, _emptyIconId);
            }
        }

        public void RandomizeRegularIcons()
        {
            var engine = _engines.ReelEngines[0];

            for (var row = 0; row <= engine.ReelConfig.LineCount; ++row)
            {
                for (var reel = 0; reel < engine.ReelConfig.ReelCount; ++reel)
                {
                    var icon = RandomIconHelper.GetRandomIcon(MinRegularIcon, MaxRegularIcon);
                    engine.SetIconId(reel, row, icon);
                }
            }
        }
    }
}
