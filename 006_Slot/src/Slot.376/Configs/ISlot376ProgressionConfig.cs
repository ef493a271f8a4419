/*
 * Settings for chest progression and its flying icons: holder name formats, and maps from int keys
 * to id lists or fly state names, each with a red free spin jackpot variant. It also holds a fly
 * duration, two delays, sound and animation names, and id lists. FlyDuration and the three id
 * lists can be set, while every other member is read-only.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    public interface ISlot376ProgressionConfig
    {
        public string ChestHolderFormat { get; }
        public string RedJackpotHolderFormat { get; }
        
        public Dictionary<int, List<int>> IconsToChestMapping { get; }

        public Dictionary<int, List<int>> RedFreeSpinJackpotIconsToChestMapping { get; }
        
        public Dictionary<int,string> IconsToFlyStateMapping { get; }

        public Dictionary<int, string> RedFreeSpinJackpotIconsToFlyStateMapping { get; }

        public int FlyDuration { get; set; }

        public IList<int> ChestProgressiveIds { get; set; }

        public IList<int> ChestWildIds { get; set; }
        
        public IList<int> ChestWildSubstituteIds { get; set; }

        public string SoundHolderName { get; }

        public string IconAnimationName { get; }
        
        public int DelayBeforeFly { get; }
        
        public int DelayBeforeSubstitute { get; }
    }
}
