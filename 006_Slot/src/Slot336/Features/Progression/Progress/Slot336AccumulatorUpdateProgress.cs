/*
 * Moves each chest accumulator to the state given by the progress data. The synchronous path only
 * sets that state. The async path also collects the update animation of every chest whose mapped
 * icons appear on the view reels, and plays all of them together.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression.Progress;

/// <summary>
/// Takes every chest to the step the progress data gives; the chests that some of their icons flew to show their
/// update animation.
/// </summary>
public class Slot336AccumulatorUpdateProgress : IProgress<Slot237ProgressData>
{
    private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
    private readonly ISlot336ProgressiveConfig _progressiveConfig;
    private readonly IFramePulse _pulse;

    public Slot336AccumulatorUpdateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, ISlot336ProgressiveConfig progressiveConfig,
        IFramePulse pulse)
    {
        _accumulators = accumulators;
        _progressiveConfig = progressiveConfig;
        _pulse = pulse;
    }

    public void SetProgress(Slot237ProgressData data)
    {
        foreach (var accumulator in _accumulators)
        {
            accumulator.SetProgressState(data);
        }
    }

    public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
    {
        var actions = new List<AbstractIntervalAction>();
        foreach (var accumulator in _accumulators)
        {
            accumulator.SetProgressState(data);
            // For example, if chest 1's mapped icons appear twice on the reels, Find returns 2 and
            // chest 1 animates. A chest with no matches takes its new state without an animation.
            if (data.ViewReels.Find(_progressiveConfig.IconsToChestMapping[accumulator.Index]).Count > 0)
            {
                actions.Add(accumulator.GetUpdateAction());
            }
        }

        // All collected animations start together through the frame pulse, and the returned task
        // follows them.
        return _pulse.StartActionSafeAsync(new ParallelInterval(actions), token);
    }
}
