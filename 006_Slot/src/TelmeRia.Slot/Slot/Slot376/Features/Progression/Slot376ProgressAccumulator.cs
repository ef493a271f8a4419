using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression
{
    /// <summary>
    /// A chest of slot 376 (by its index): its step is its progressive's progress, as Slot237's accumulators take it.
    /// </summary>
    public class Slot376ProgressAccumulator : Slot237ProgressAccumulator
    {
        public Slot376ProgressAccumulator(ISlotSceneProvider slotSceneProvider, ISlot237ChestConfig accumulatorConfig, int accumulatorId)
            : base(slotSceneProvider, accumulatorConfig, accumulatorId)
        {
        }
    }
}
