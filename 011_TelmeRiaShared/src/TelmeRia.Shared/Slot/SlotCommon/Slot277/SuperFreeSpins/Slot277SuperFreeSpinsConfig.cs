using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.SuperFreeSpins
{
    /// <summary>The super free spins of slot 277: one type per free spins mode.</summary>
    public class Slot277SuperFreeSpinsConfig
    {
        public IList<Slot277SuperFreeSpinsType> SuperFreeSpinTypes { get; set; } = new List<Slot277SuperFreeSpinsType>();
    }

    /// <summary>
    /// A super free spins type of slot 277: its free spins and boxes spins counts, the multiplier counters shown on
    /// the selection popup, and the wilds spins state.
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
