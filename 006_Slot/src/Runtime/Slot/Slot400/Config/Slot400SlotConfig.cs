/*
 * Default layout and icon groups for the slot: 5 reels by 3 lines, 75 lines counted separately,
 * high and low icon sets, empty and priority icons, and landing-animation icon groups.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot336.Configs;
using LandingIconType = TelmeRia.Slot.Components.LandingAnimator.LandingIconType;

namespace TelmeRia.Slot.Slot.Slot400.Config
{
    public class Slot400SlotConfig : ILandingIconsConfig, ISlot336SlotConfig
    {
        public int LineCount { get; set; } = 3;

        public int ReelCount { get; set; } = 5;

        public int LinesCount { get; set; } = 75;
        
        public List<int> HighIconIds { get; set; } = new List<int>{2, 3, 4, 5, 6};
        public List<int> LowIconIds { get; set; } = new List<int> { 7, 8, 9, 10, 11 };

        public int EmptyIconId { get; set; } = 12;
        
        public List<int> PriorityIconIds { get; set; } = new List<int> { 14 };

        /// <summary>
        /// Only engines 0 and 1 are listed for landing animations.
        /// </summary>
        public int[] LandingEngineIndexes { get; set; } = { 0, 1 };
        /// <summary>
        /// Icon 14 lands as Mystery, matching PriorityIconIds. Ids 16 through 139 land as
        /// progressive holders.
        /// </summary>
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>
        {
            [LandingIconType.Mystery] = new List<int>{14},
            [LandingIconType.ProgressiveHolder] = Enumerable.Range(16, 124).ToList()
        };
        public IList<int> WildIcons { get; set; } = new List<int>{1};

        /// <summary>
        /// Starts empty and is filled by Slot400Config.Load from the "ReSpinsFakeReels" key.
        /// </summary>
        public Dictionary<string, List<List<int>>> ReSpinsFakeReels { get; set; } = new();
    }
}
