/*
 * Sends a flying icon from every visible reel position that shows an accumulator's wild toward
 * that accumulator's coin holder. After a configured delay, each accumulator's WildId is mapped to
 * icon ids and the visible reels are searched for them. One flight per match is then started
 * through the fly processor. All flights run at once, and the method finishes when every one has.
 * Only the async path has an effect; SetProgress does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286FlyProgress : TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgress<Slot237ProgressData>
    {
        private readonly Slot286ProgressiveConfig _accumulatorConfig;
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ISlot237FlyProgressProcessor _flyObjectProcessor;
        private readonly IFramePulse _framePulse;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot286FlyProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlotSceneProvider slotSceneProvider, IFramePulse framePulse, Slot286ProgressiveConfig accumulatorConfig,
            ISlot237FlyProgressProcessor flyObjectProcessor, IResponseProvider<SpinResponse> responseProvider)
        {
            _accumulators = accumulators;
            _slotSceneProvider = slotSceneProvider;
            _framePulse = framePulse;
            _accumulatorConfig = accumulatorConfig;
            _flyObjectProcessor = flyObjectProcessor;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Resolves the holder by accumulator index, searching the current slot scene on every
        /// call; for example, index 2 gives the node coins_holder_2.
        /// </summary>
        private AbstractNode GetTarget(int index)
        {
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>("coins_holder_" + index);
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }

        public virtual async Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var tasks = new List<Task>();

            // The delay comes first, so no flight starts until DelayBeforeFly has passed on the
            // frame pulse timer.
            await GameTimer.Wait(_accumulatorConfig.DelayBeforeFly, _framePulse, token);

            var wildMapping = _accumulatorConfig.MappingIconIds;

            foreach (var progressData in _accumulators)
            {
                foreach (var icon in data.ViewReels.Find(wildMapping[progressData.WildId]))
                {
                    tasks.Add(_flyObjectProcessor.MoveProgressToAsync(icon, GetTarget(progressData.Index), token));
                }
            }

            // With no matching icons the list is empty, and this wait completes immediately.
            await Task.WhenAll(tasks).WithCancellation(token);
        }
    }
}
