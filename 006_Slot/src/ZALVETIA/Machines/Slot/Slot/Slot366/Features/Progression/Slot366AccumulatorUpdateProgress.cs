/*
 * Plays the accumulator fill animations for a progress update, one per accumulator, all running
 * together. For each accumulator, the config maps its Index to icon indexes that feed its chest,
 * and the view reels are searched for those. The accumulator's own update action runs only if
 * something was found. Each action runs on the frame pulse, and the returned task completes when
 * all of them finish or the token cancels them.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Progression
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Configs;
    using TelmeRia.Core.BaseGame;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Shared.Slot.Components.ProgressAccumulator;
    using Slot237.Progress.Accumulator;
    using Slot237.Progress.Data;
    using Slots.Common.Helpers;
     


    public class Slot366AccumulatorUpdateProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ISlot366ProgressionConfig _progressionConfig;
        private readonly IFramePulse _pulse;

        public Slot366AccumulatorUpdateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
         ISlot366ProgressionConfig progressionConfig,
         IFramePulse pulse)
        {
            _accumulators = accumulators;
            _progressionConfig = progressionConfig;
            _pulse = pulse;
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }
        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var tasks = new List<Task>();
            foreach (var accumulator in _accumulators)
            {
                // The mapping lookup must succeed for every accumulator Index, or the whole update
                // fails before any animation starts.
                var mappedIconsIndexies = _progressionConfig.IconsToChestMapping[accumulator.Index];
                var mappedIcons = data.ViewReels.Find(mappedIconsIndexies);
                var updateAction = GetAccumulatorUpdateAnimation(accumulator, mappedIcons);

                var waitingTask = _pulse.StartActionSafeAsync(updateAction, token).WithCancellation(token);
                tasks.Add(waitingTask);
            }

            return Task.WhenAll(tasks);
        }

        private AbstractIntervalAction GetAccumulatorUpdateAnimation(ISlot237ProgressAccumulatorProgressData accumulator,
                                                                     IList<IconIndex> icons)
        {
            // A zero-length action still yields a task, so the WhenAll keeps one entry per
            // accumulator even when that chest gets no icons.
            if (icons.Count <= 0)
            {
                return new EmptyIntervalAction(0f);
            }

            return accumulator.GetUpdateAction();
        }
    }
}
