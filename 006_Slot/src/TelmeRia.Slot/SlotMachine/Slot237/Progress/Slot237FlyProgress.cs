/*
 * Sends a flying coin from each wild icon on the visible reels to the coin holder of the
 * accumulator that owns that wild id. After a configured pause it starts one flight per matching
 * icon through the fly processor. All flights run concurrently, and the method finishes once every
 * flight task has finished. Targets are looked up by id in the slot scene.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    public class Slot237FlyProgress : IProgress<Slot237ProgressData>
    {
        private readonly ISlot237ChestConfig _accumulatorConfig;
        private readonly ISlot237FlyProgressProcessor _flyObjectProcessor;
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot237FlyProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlotSceneProvider slotSceneProvider, ISlot237ChestConfig accumulatorConfig,
            ISlot237FlyProgressProcessor flyObjectProcessor)
        {
            _accumulators = accumulators;
            _slotSceneProvider = slotSceneProvider;
            _accumulatorConfig = accumulatorConfig;
            _flyObjectProcessor = flyObjectProcessor;
        }

        /// <summary>
        /// Empty; only the async path moves anything.
        /// </summary>
        public void SetProgress(Slot237ProgressData data)
        {
        }

        public async Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var tasks = new List<Task>();
            // The pause runs first; cancelling during it throws before any flight starts.
            await Task.Delay(_accumulatorConfig.DelayBeforeFly, token);
            foreach (var accumulator in _accumulators)
            {
                // Each position on the reel grid that holds this accumulator's wild id gets its
                // own flight.
                var wilds = data.ViewReels.Find(accumulator.WildId);
                foreach (var wild in wilds)
                {
                    // Tasks are collected rather than awaited one at a time, so flights overlap
                    // instead of running one after another.
                    tasks.Add(_flyObjectProcessor.MoveProgressToAsync(wild, GetTarget(accumulator.Index), token));
                }
            }
            // The token is applied to the combined wait as well as to each flight.
            await Task.WhenAll(tasks).WithCancellation(token);
        }

        /// <summary>
        /// Target id is "coins_holder_" plus the accumulator index, e.g. index 2 finds
        /// "coins_holder_2".
        /// </summary>
        private AbstractNode GetTarget(int index) => _slotSceneProvider.SlotScene.FindById<ContainerNode>("coins_holder_" + index);
    }
}
