/*
 * Plays the jackpot-win animation during super free spins. When a jackpot id is reported, it takes
 * the first active reel engine and collects one entity from each reel, at the configured middle
 * row. It then plays the scatter win sound and starts the "anim" animation on every collected
 * entity at once. The returned task completes when all animations end or the token cancels.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReelsEngine;
using TelmeRia.Core;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot309.Progress;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins
{
    public class Slot309SuperFreeSpinsWinLineAnimator
    {
        private readonly IMultiReelEngine _multiReelEngine;

        private readonly Slot309ProgressiveDataProvider _progressiveDataProvider;

        private readonly Slot309SuperFreeSpinsConfig _config;

        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot309SuperFreeSpinsWinLineAnimator(IMultiReelEngine multiReelEngine,
            Slot309ProgressiveDataProvider progressiveDataProvider,
            Slot309SuperFreeSpinsConfig config, ISlotSceneProvider slotSceneProvider)
        {
            _multiReelEngine = multiReelEngine;
            _progressiveDataProvider = progressiveDataProvider;
            _config = config;
            _slotSceneProvider = slotSceneProvider;
        }

        public Task GetWinLineAnimationAsync(CancellationToken token)
        {
            _progressiveDataProvider.GetWinJackpotId(out var jackpotId);
            // An id of 0 means no jackpot was won, so no sound or animation is started.
            if (jackpotId == 0)
            {
                return Task.CompletedTask;
            }

            // At least one engine must be active; First throws when none is.
            var engine = _multiReelEngine.ReelEngines.First(i => i.Active);
            var reelCount = engine.ReelConfig.ReelCount;

            var entities = new List<Entity>();
            // One entity per reel from the same row, for example 5 reels give 5 entities, all at
            // MiddleLineIndex.
            for (var i = 0; i < reelCount; i++)
            {
                entities.Add(engine.GetForceStopedEntity(i, _config.MiddleLineIndex));
            }

            // Started before the animations and not awaited, so the sound runs alongside them.
            Shared.Utils.PlaySound(
                _slotSceneProvider.SlotScene
                    .FindById<AbstractNode>(
                        "scatter_win_sound")
                    .GetSound());

            // The animations run concurrently; ToList starts every one of them before WhenAll
            // waits, and WithCancellation lets the token end the wait.
            var all = Task.WhenAll(
                    entities.Select(
                        i =>
                            engine.StartAnimationAsync(i, "anim",
                                token))
                        .ToList())
                .WithCancellation(token);

            return all;
        }
    }
}
