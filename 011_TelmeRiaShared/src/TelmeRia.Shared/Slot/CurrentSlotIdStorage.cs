/*
 * Tracks the current slot id, using -1 as the no-slot value that IsInSlot tests against and Reset
 * restores.
 */
namespace TelmeRia.Shared.Slot
{
    public class CurrentSlotIdStorage : ICurrentSlotIdStorage
    {
        private const int DefaultSlotId = -1;

        public bool IsInSlot => CurrentSlotId != DefaultSlotId;

        public int CurrentSlotId { get; set; } = DefaultSlotId;

        public void Reset()
        {
            CurrentSlotId = DefaultSlotId;
        }
    }
}
