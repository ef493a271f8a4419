using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins
{
    /// <summary>
    /// The free spins of slot 273: the reel sizes they are played on (5x3 to 5x6) with their game zones, the engine
    /// of each game zone, the engines and icons of the landings, and the free spins counter in the scene.
    /// </summary>
    public class Slot273FreeSpinsConfig
    {
        public SizeDto ViewReelsSize5x3 { get; set; } = new SizeDto { Width = 5, Height = 3 };
        public SizeDto ViewReelsSize5x4 { get; set; } = new SizeDto { Width = 5, Height = 4 };
        public SizeDto ViewReelsSize5x5 { get; set; } = new SizeDto { Width = 5, Height = 5 };
        public SizeDto ViewReelsSize5x6 { get; set; } = new SizeDto { Width = 5, Height = 6 };

        // The game zone the server gives for each free spins size.
        public int FreeSpins5x3Index { get; set; }
        public int FreeSpins5x4Index { get; set; }
        public int FreeSpins5x5Index { get; set; }
        public int FreeSpins5x6Index { get; set; }

        // The engine that plays each game zone.
        public IList<int> FreeSpinsIndexMapping { get; set; } = new List<int>();

        public IList<int> ReelEngineIndexes { get; set; } = new List<int>();
        public IList<int> LandingIcons { get; set; } = new List<int>();

        public string CounterComponentName { get; set; }
        public string CounterStateFormat { get; set; }
        public string CounterTextNodeCurrent { get; set; }
        public string CounterTextNodeTotal { get; set; }
    }
}
