using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Chest
{
    /// <summary>
    /// The chest of slot 273 (the Slot237 chest): its progressive and wild icons with their substitutes, its sounds
    /// and animation, and its delays (ms).
    /// </summary>
    public class Slot273ChestConfig : ISlot273ChestConfig
    {
        public IList<int> ChestProgressiveIds { get; set; } = new List<int>();

        public IList<int> ChestWildIds { get; set; } = new List<int>();

        public IList<int> ChestWildSubstituteIds { get; set; } = new List<int>();

        public string SoundHolderName { get; set; }

        public string IconAnimationName { get; set; }

        public int DelayBeforeFly { get; set; }

        public int DelayBeforeSubstitute { get; set; }

        public string ReelShadowName { get; set; }

        public string FlySoundName { get; set; }

        public int DelayBeforeReset { get; set; }
    }
}
