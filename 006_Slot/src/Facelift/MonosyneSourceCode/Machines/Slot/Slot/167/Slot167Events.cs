/*
 * Message types that Slot167 components exchange through the event aggregator. Only
 * PrepareForFeatureSpin carries data: whether the last spin landed a scatter.
 */
namespace TelmeRia.Slot.Slot.Slot167
{
    public class Slot167Events
    {
        public class PrepareForFeatureSpin
        {
            public readonly bool IsScatterOnLastSpin;

            public PrepareForFeatureSpin(bool isScatterOnLastSpin)
            {
                IsScatterOnLastSpin = isScatterOnLastSpin;
            }
        }

        public class BigVideoDone
        {
        }

        public class SlotLock
        {
        }

        public class SlotUnlock
        {
        }

        public class OneTimeLineActionDone
        {
        }
    }
}
