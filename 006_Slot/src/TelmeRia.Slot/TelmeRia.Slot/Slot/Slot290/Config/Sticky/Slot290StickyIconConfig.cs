using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.Sticky
{
    /// <summary>
    /// The sticky icons of the slot 290 respins: the size of each sticky icon id, the reels and lines they may stick
    /// on, and the events that keep their animations in step.
    /// </summary>
    public class Slot290StickyIconConfig : ISlot290IconSynchronizationConfig
    {
        public Dictionary<int, Slot290StickyIconItem> Icons { get; set; } = new Dictionary<int, Slot290StickyIconItem>();

        /// <summary>The first and the last reel (both included) the sticky icons may stand on.</summary>
        public Slot290StickyIconsArea ReelsArea { get; set; } = new Slot290StickyIconsArea { Min = 0, Max = 4 };

        /// <summary>The first and the last line (both included) the sticky icons may stand on.</summary>
        public Slot290StickyIconsArea LinesArea { get; set; } = new Slot290StickyIconsArea { Min = 0, Max = 2 };

        public List<string> SynchronizationEvents { get; set; } = new List<string>();
    }

    /// <summary>The size (in cells) of a sticky icon.</summary>
    public class Slot290StickyIconItem
    {
        public int Width { get; set; } = 1;

        public int Height { get; set; } = 1;
    }

    public class Slot290StickyIconsArea
    {
        public int Min { get; set; }

        public int Max { get; set; }
    }
}
