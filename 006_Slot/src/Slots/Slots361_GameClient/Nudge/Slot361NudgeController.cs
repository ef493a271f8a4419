/*
 * Nudges one reel engine onto a winning icon. NudgeEngineAsync starts the engine's multiple-nudge
 * on reel 0 with a tape of random high icons ending in the win icon. It then waits for that reel
 * to stop and for the nudge to finish, and clears the engine's nudged-icon mapping.
 */
using System.Collections.Generic;
using Monosyne;
using ReelsEngine;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot361.Configs;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Ext.Utils;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public class Slot361NudgeController
    {
        private readonly IMultiReelEngine _engines;
        private readonly Slot361IconsConfig _iconsConfig;

        public Slot361NudgeController(IMultiReelEngine engines,
            Slot361IconsConfig iconsConfig)
        {
            _engines = engines;
            _iconsConfig = iconsConfig;
        }

        public async Task NudgeEngineAsync(int engineIndex, int offset, int winItem, Vector2D velocity, CancellationToken token)
        {
            // The engine must be a Slot361ReelEngine; the nudge task starts before the stop wait,
            // so both run together.
            var nudgeTask = (_engines.ReelEngines[engineIndex] as Slot361ReelEngine).MultipleNudgeReel(0, 4, 500, (uint)offset, GetWinTapes(winItem), velocity, token).WithCancellation(token);
            await _engines.ReelEngines[engineIndex].WaitReelStoppedAsync(0, token).WithCancellation(token);
            await nudgeTask;

            (_engines.ReelEngines[engineIndex].IconEnumerator as IDynamicNudgingIconEnumerator).ClearNudgedWinIndexes();
        }

        private List<int> GetWinTapes(int winTape)
        {
            var tapes = new List<int>();
            for (int i = 0; i < 3; i += 1)
            {
                tapes.Add(_iconsConfig.HighIcons.RandomElement());
            }
            // For winItem 7 the tape is [h1, h2, h3, 7]: three random high icons with the win icon
            // last.
            tapes.Add(winTape);

            return tapes;
        }
    }
}
