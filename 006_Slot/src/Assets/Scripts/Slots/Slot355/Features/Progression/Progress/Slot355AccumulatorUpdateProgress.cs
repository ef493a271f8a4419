/*
 * Runs the accumulator update step of the progression. For each accumulator it takes the icon ids
 * mapped to its chest, finds those icons on the current view reels, and starts that accumulator's
 * update animation only when at least one is found. Every animation is started on the frame pulse
 * at once, and the returned task completes when all of them have.
 */
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot355.Configs;
using Core.Utils;
using Slots.Common.Helpers;
using Slots.Common.UI;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression.Progress
{
    public class Slot355AccumulatorUpdateProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly IFramePulse _pulse;
        private readonly Slot355ProgressiveConfig _progressiveConfig;

        public Slot355AccumulatorUpdateProgress(
            IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            IFramePulse pulse, 
            Slot355ProgressiveConfig progressiveConfig)
        {
            _accumulators = accumulators;
            _pulse = pulse;
            _progressiveConfig = progressiveConfig;
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var updateTasks = new List<Task>();
            foreach (var accumulator in _accumulators)
            {
                // IconsToChestMapping is indexed by the accumulator's Index, so each accumulator
                // index needs an entry there.
                var wildIndexes = _progressiveConfig.IconsToChestMapping[accumulator.Index];
                var wilds = data.ViewReels.Find(wildIndexes);

                var accumulatorAnimation = GetAccumulatorUpdateAnimation(accumulator, wilds);
                var startTask = _pulse.StartActionSafeAsync(accumulatorAnimation, token).WithCancellation(token);
                updateTasks.Add(startTask);
            }

            return Task.WhenAll(updateTasks);
        }

        private AbstractIntervalAction GetAccumulatorUpdateAnimation(ISlot237ProgressAccumulatorProgressData accumulator,
            IList<IconIndex> wilds)
        {
            // With no matching icons an EmptyIntervalAction takes its place, so the accumulator
            // still has a task in the list but plays no update animation.
            if (wilds.Count <= 0)
            {
                return new EmptyIntervalAction();
            }

            return accumulator.GetUpdateAction();
        }
    }
}
