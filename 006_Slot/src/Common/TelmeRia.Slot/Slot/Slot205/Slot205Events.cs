/*
 * Message types for slot 205: two empty markers whose type alone is the signal, and a free-spins
 * update whose mode, count and active flag are set only at construction.
 */
namespace TelmeRia.Slot.Slot.Slot205
{
    public class Slot205Events
    {
        public class LongSpinRequested
        {
        }

        public class AnimationOnSpinStarted
        {
        }

        public class FreeSpinsModeUpdated
        {
            public FreeSpinsModeUpdated(string mode, int count, bool active)
            {
                Mode = mode;
                Count = count;
                IsActive = active;
            }

            public int Count { get; }

            public string Mode { get; }

            public bool IsActive { get; }
        }
    }
}
