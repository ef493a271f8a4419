using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.SuperFreeSpins
{
    /// <summary>The super free spins of slot 277: what the scatter popup shows for each of their types.</summary>
    public class Slot277SuperFreeSpinsConfig
    {
        public IList<Slot277SuperFreeSpinsType> SuperFreeSpinTypes { get; set; } = new List<Slot277SuperFreeSpinsType>();
    }

    /// <summary>
    /// One super free spins type of slot 277: the free spins it gives, the spins of its boxes, the multiplier counters
    /// shown, and the state of the wilds spins.
    /// </summary>
    public class Slot277SuperFreeSpinsType
    {
        public int FreeSpinsType { get; set; }
        public int FreeSpinsCount { get; set; }
        public int BoxesSpinsCount { get; set; }
        public int FreeSpinMultiplierCounter1 { get; set; }
        public int FreeSpinMultiplierCounter2 { get; set; }
        public int FreeSpinMultiplierCounter3 { get; set; }
        public int FreeSpinMultiplierCounter4 { get; set; }
        public string WildsSpinsState { get; set; }
    }
}
