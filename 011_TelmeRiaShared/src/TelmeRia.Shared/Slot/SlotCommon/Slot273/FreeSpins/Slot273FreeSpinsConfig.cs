using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins
{
    /// <summary>
    /// The free spins of slot 273: the reel sizes of the four free spins modes (5x3 to 5x6), their game zones,
    /// the engine of each game zone, and the free spins counter on the slot scene.
    /// </summary>
    public class Slot273FreeSpinsConfig
    {
        public SizeDto ViewReelsSize5x3 { get; set; } = new SizeDto { Width = 5, Height = 3 };

        public SizeDto ViewReelsSize5x4 { get; set; } = new SizeDto { Width = 5, Height = 4 };

        public SizeDto ViewReelsSize5x5 { get; set; } = new SizeDto { Width = 5, Height = 5 };

        public SizeDto ViewReelsSize5x6 { get; set; } = new SizeDto { Width = 5, Height = 6 };

        public int FreeSpins5x3Index { get; set; }

        public int FreeSpins5x4Index { get; set; }

        public int FreeSpins5x5Index { get; set; }

        public int FreeSpins5x6Index { get; set; }

        /// <summary>The engine index of each free spins game zone.</summary>
        public Dictionary<int, int> FreeSpinsIndexMapping { get; set; } = new Dictionary<int, int>();

        /// <summary>The engines of the free spins modes, and the icons that play a landing animation on them.</summary>
        public int[] ReelEngineIndexes { get; set; } = new int[0];

        public IList<int> LandingIcons { get; set; } = new List<int>();

        public string CounterComponentName { get; set; }

        public string CounterTextNodeCurrent { get; set; }

        public string CounterTextNodeTotal { get; set; }

        /// <summary>The counter's state machine event for a free spins mode: formatted with the mode's index.</summary>
        public string CounterStateFormat { get; set; }
    }
}
