/*
 * Auto-spin message types. Start, Resume, CountUpdate and End each carry a spin count through
 * BaseCountEvent. PlaySound and StopSound carry no data.
 */
namespace TelmeRia.Slot.Events
{
    namespace AutoSpinEvents
    {
        public class Start : BaseCountEvent
        {
            public Start(long count) : base(count) {}
        }

        public class Resume : BaseCountEvent
        {
            public Resume(long count) : base(count) { }
        }

        public class CountUpdate : BaseCountEvent
        {
            public CountUpdate(long count) : base(count) { }
        }

        public class End : BaseCountEvent
        {
            public End(long count) : base(count) { }
        }

        public class PlaySound
        {
            public PlaySound() { }
        }

        public class StopSound
        {
            public StopSound() { }
        }
    }
}
