using System.Collections.Generic;

namespace TelmeRia.Slot.Events
{
    namespace ReelsEvents
    {
        public class Accelerate
        { }

        public class Decelerate
        { }

        public class Stop
        { }

        public class Touch
        { }
#if DEBUG
        public class CustomCheat
        {
            public bool IsActive { get; set; }
            public List<List<int>> CheatReels { get; set; }
        }
#endif
    }
}
