/*
 * Slot 376's progression settings: chest and red jackpot holder name formats, icon-to-chest and
 * icon-to-fly-state maps for regular and red free spin jackpots, fly timing, and the chest id
 * lists.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    /// <summary>
    /// This class implements both interfaces, so one loaded instance serves consumers of either.
    /// </summary>
    public class Slot376ProgressionConfig : ISlot376ProgressionConfig, ISlot237ChestConfig
    {
        public string ChestHolderFormat { get; set; } = "chest_{0}";

        public string RedJackpotHolderFormat { get; set; } = "red_jackpot_{0}";

        public Dictionary<int, List<int>> IconsToChestMapping { get; set; } = new Dictionary<int, List<int>>();

        public Dictionary<int, List<int>> RedFreeSpinJackpotIconsToChestMapping { get; set; } = new Dictionary<int, List<int>>();

        public Dictionary<int, string> IconsToFlyStateMapping { get; set; } = new Dictionary<int, string>();

        public Dictionary<int, string> RedFreeSpinJackpotIconsToFlyStateMapping { get; set; } = new Dictionary<int, string>();

        public int FlyDuration { get; set; } = 500;

        public IList<int> ChestProgressiveIds { get; set; } = new List<int>();

        public IList<int> ChestWildIds { get; set; } = new List<int>();

        public IList<int> ChestWildSubstituteIds { get; set; } = new List<int>();

        public string SoundHolderName { get; set; } = "sound_holder";

        public string IconAnimationName { get; set; } = "anim";

        /// <summary>
        /// Both delays are 0 unless set.
        /// </summary>
        public int DelayBeforeFly { get; set; }

        public int DelayBeforeSubstitute { get; set; }
    }
}
