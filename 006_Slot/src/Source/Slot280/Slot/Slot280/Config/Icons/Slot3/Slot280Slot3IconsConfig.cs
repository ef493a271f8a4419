/*
 * Lists the icon ids of the third base-game slot, along with its icons file path and a rule that
 * swaps id 107 for 123 on smart fake reels. This slot has no cash or jackpot lists, and it has
 * only one sticky id.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3
{
    public class Slot280Slot3IconsConfig : ISlot280Slot3IconsConfig
    {
        public string IconsFileName { get; set; } = "slot/icons/slot3/icons.object";
        public IList<int> RegularIconsIds { get; set; } = new List<int> { 110, 111, 112, 113, 114, 115, 116 };
        /// <summary>
        /// The two nudging wild indices have no setters, so they keep 120 and 121 whatever else is
        /// set.
        /// </summary>
        public int FreeSpinsNudgingWildIconIndex { get; } = 120;
        public int RegularNudgingWildIconIndex { get; } = 121;

        public IList<int> SuperIconsIds { get; set; } = new List<int>
        {
            123
        };

        public IList<int> ScatterIconsIds { get; set; } = new List<int>
        {
            107, 123
        };

        /// <summary>
        /// The landed ids match the scatter ids: 107 and the super icon 123.
        /// </summary>
        public IList<int> LandedIconsIds { get; set; } = new List<int>
        {
            107, 123
        };

        public int EmptyIconId { get; set; } = 122;
        public IList<int> StickyIconsIds { get; set; } = new List<int> { 118 };
        /// <summary>
        /// Smart fake reels replace scatter 107 with super icon 123.
        /// </summary>
        public ISlot280IconsReplaceConfig IconsReplaceConfig { get; set; } = new Slot280IconsReplaceConfig(107, 123);
    }
}
