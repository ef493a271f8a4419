/*
 * Sets every chest accumulator to the step carried in the progress data. SetProgress does this at
 * once, without animation. SetProgressAsync sets the same states and also collects update
 * animations, one for each accumulator whose chest icons appear on the data's view reels. It then
 * runs all of them together, through the pulse's safe start.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot376.Configs;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression
{
    /// <summary>
    /// Takes every chest of slot 376 to the step the progress data gives; the chests that some of their icons flew to
    /// (the progression config's icons of each chest on the answer's reels) show their update animation.
    /// </summary>
    public class Slot376AccumulatorUpdateProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ISlot376ProgressionConfig _progressionConfig;
        private readonly IFramePulse _pulse;

        public Slot376AccumulatorUpdateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            ISlot376ProgressionConfig progressionConfig, IFramePulse pulse)
        {
            _accumulators = accumulators;
            _progressionConfig = progressionConfig;
            _pulse = pulse;
        }

        public void SetProgress(Slot237ProgressData data)
        {
            foreach (var accumulator in _accumulators)
            {
                // Only the state is set here, so no chest animates; this path suits restoring the
                // chests without playing anything.
                accumulator.SetProgressState(data);
            }
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();
            foreach (var accumulator in _accumulators)
            {
                accumulator.SetProgressState(data);
                // If index 1 maps to icons [12, 13] and any of them lies on the view reels, Find
                // returns those places and chest 1 animates. An index missing from the mapping
                // still gets its state, but no animation.
                if (_progressionConfig.IconsToChestMapping.TryGetValue(accumulator.Index, out var chestIcons)
                    && data.ViewReels.Find(chestIcons).Count > 0)
                {
                    actions.Add(accumulator.GetUpdateAction());
                }
            }

            // The collected actions run in parallel, so the task ends when the longest update
            // animation finishes.
            return _pulse.StartActionSafeAsync(new ParallelInterval(actions), token);
        }
    }
}
