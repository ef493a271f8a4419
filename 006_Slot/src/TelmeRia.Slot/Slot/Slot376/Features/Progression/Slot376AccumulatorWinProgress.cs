using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression
{
    /// <summary>
    /// Slot 376's chests that are won play their win animation, as slot 237's do.
    /// </summary>
    public class Slot376AccumulatorWinProgress : Slot237AccumulatorWinProgress
    {
        public Slot376AccumulatorWinProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, IFramePulse pulse)
            : base(accumulators, pulse)
        {
        }
    }
}
