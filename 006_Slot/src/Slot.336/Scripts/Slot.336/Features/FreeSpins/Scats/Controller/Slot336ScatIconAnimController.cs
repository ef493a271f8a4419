/*
 * Plays a scatter icon's reveal animation on the reel engine used in free-spin mode and keeps the
 * returned task open for a minimum delay. The engine is looked up again on each call from the
 * switcher config, and the cancellation token reaches both the animation and the timer.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Controller
{
    public class Slot336ScatIconAnimController
    {
        private const int RevealAnimationDelay = 400;

        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly IMultiReelEngine _reelEngines;

        public Slot336ScatIconAnimController(
            Slot336SwitcherConfig switcherConfig,
            IMultiReelEngine reelEngines)
        {
            _switcherConfig = switcherConfig;
            _reelEngines = reelEngines;
        }

        public Task ProcessIconAsync(Slot336ScatIconDto dto, CancellationToken token)
        {
            var reelEngine = GetReelEngine();
            var position = dto.Position;

            var revealSymbolTask = reelEngine
                .StartAnimationAsync(position.X, position.Y, "anim")
                .WithCancellation(token);

            // WhenAll finishes only when both tasks are done, so a short animation still takes at
            // least the 400 timer delay.
            return Task.WhenAll(revealSymbolTask, GameTimer.Wait(RevealAnimationDelay, null, token));
        }

        private IReelEngine GetReelEngine()
        {
            var slotMode = _switcherConfig.FreeSpinSlotMode;
            // First() throws if the free-spin mode maps to no engine indexes, and only the first
            // index is used.
            var reelIndex = _switcherConfig.SlotModeEngineIndexes[slotMode].First();
            return _reelEngines.ReelEngines[reelIndex];
        }
    }
}
