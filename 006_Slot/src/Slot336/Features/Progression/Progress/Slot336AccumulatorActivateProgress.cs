/*
 * Delays the base chest activation by the config's activation delay. The base class receives the
 * accumulators and the frame pulse and performs the activation itself.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression.Progress;

/// <summary>
/// After the config's activation delay, plays the activation of every chest that is not won (as Slot237's).
/// </summary>
public class Slot336AccumulatorActivateProgress : Slot237AccumulatorActivateProgress
{
    private readonly ISlot336ProgressiveConfig _progressiveConfig;

    public Slot336AccumulatorActivateProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, ISlot336ProgressiveConfig progressiveConfig,
        IFramePulse pulse) : base(accumulators, pulse)
    {
        _progressiveConfig = progressiveConfig;
    }

    public override async Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
    {
        // The delay honours the token: a cancel during the wait throws, and the base activation
        // never runs.
        await Task.Delay(_progressiveConfig.ActivationDelay, token);
        await base.SetProgressAsync(data, token);
    }
}
