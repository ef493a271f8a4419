using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot118.Events
{
    public class Slot118Events
    {
        /// <summary>The mini slots have started: the reels that have no mini slot, and the game zone of the first mini slot.</summary>
        public class MiniSlotsStarted
        {
            public MiniSlotsStarted(List<int> reelsWithoutMiniSlots, int firstMiniSlotIndex)
            {
                ReelsWithoutMiniSlots = reelsWithoutMiniSlots;
                FirstMiniSlotIndex = firstMiniSlotIndex;
            }

            public List<int> ReelsWithoutMiniSlots { get; }

            public int FirstMiniSlotIndex { get; }
        }

        /// <summary>The mini slots have completed.</summary>
        public class MiniSlotsCompleted
        {
        }

        /// <summary>The reel engines may switch (to the next game zone) now.</summary>
        public class SwitchEngineAllowedEvent
        {
        }
    }
}
