using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Progress
{
    /// <summary>
    /// The progress of slot 277 (the Slot237 chest): the progressive and wild icons with their substitutes, the
    /// progress holder, its sounds and animations, and the delays (ms).
    /// </summary>
    public class Slot277ProgressConfig : ISlot277ProgressConfig
    {
        public IList<int> ChestProgressiveIds { get; set; } = new List<int>();

        public IList<int> ChestWildIds { get; set; } = new List<int>();

        public IList<int> ChestWildSubstituteIds { get; set; } = new List<int>();

        public string SoundHolderName { get; set; }

        public string IconAnimationName { get; set; }

        public int DelayBeforeFly { get; set; }

        public int DelayBeforeSubstitute { get; set; }

        public int DelayFlyObjectHide { get; set; }

        public int HatAnimationIterationDuration { get; set; }

        public string ProgressHolderName { get; set; }
    }
}
