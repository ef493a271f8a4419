/*
 * Progress step that, for each accumulator, finds every view-reel position holding that
 * accumulator's wild id. It starts an animation on the force-stopped entity at each of those
 * positions and then waits for all the animations together. The reel engine is looked up on each
 * access by the slot switcher's current mode, so it follows mode changes. The synchronous
 * SetProgress does nothing; only the async path animates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne.Entities;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot313.Progressive
{
    public class Slot313IconTransitionProgress : TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotSwitcher _slotSwitcher;

        private ReelEngine ReelEngine => _multiReelEngine.ReelEngines[SlotMode];
        private int SlotMode => _slotSwitcher.CurrentMode;

        public Slot313IconTransitionProgress(IMultiReelEngine multiReelEngine, ISlotSwitcher slotSwitcher, IList<ISlot237ProgressAccumulatorProgressData> accumulators)
        {
            _multiReelEngine = multiReelEngine;
            _slotSwitcher = slotSwitcher;
            _accumulators = accumulators;
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var tasks = new List<Task>();

            foreach (ISlot237ProgressAccumulatorProgressData accumulator in _accumulators)
            {
                IEnumerable<IconIndex> indeces = data.ViewReels.Find(accumulator.WildId);
                foreach (IconIndex index in indeces)
                {
                    // The found index gives the reel first and the line second, the order
                    // GetForceStopedEntity takes.
                    Entity entity = ReelEngine.GetForceStopedEntity(index.Reel, index.Line);
                    tasks.Add(ReelEngine.StartAnimationAsync(entity, string.Empty, token));
                }
            }

            // With no matching icons the task list is empty and Task.WhenAll completes at once;
            // the returned task is also tied to the token through WithCancellation.
            return Task.WhenAll(tasks).WithCancellation(token);
        }
    }
}
